namespace AlnoZa.VideoFileToIPOD_EXTERN
{
    /// <summary>
    /// GPU transcoder vendor.
    /// </summary>
    public enum EGpuTranscoder
    {
        kGpu_None,
        kGpu_CUDA,
        kGpu_ATI
    }
}
