// Stand-in for the GPU probe: these machines have no graphics card, driver or codec pack to ask.
// It reads the file named by the environment variable GPU_STATE, lines such as
// kGpu_CUDA=kNoDriverFound, anew on every call; a transcoder without a line, or no file, gives
// kNoGPUsFound.
using System;
using System.IO;
using AlnoZa.VideoFileToIPOD_EXTERN;

namespace AlnoZa.Utils
{
    /// <summary>
    /// GPU transcoder availability.
    /// </summary>
    public static class SystemHelper
    {
        /// <summary>
        /// What a transcoder lacks, if anything.
        /// </summary>
        public enum ETranscoderAvailability
        {
            kNoGPUsFound,
            kUnsupported,
            kUnknown,
            kNoDriverFound,
            kNoAmdCodecs,
            kNoKLite,
            kReady
        }

        /// <summary>
        /// Availability of a transcoder, as the GPU_STATE file gives it.
        /// </summary>
        public static ETranscoderAvailability GetTranscoderAvailability(EGpuTranscoder transcoder)
        {
            string path = Environment.GetEnvironmentVariable("GPU_STATE");
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('=');
                    if (parts.Length == 2 && parts[0].Trim() == transcoder.ToString())
                    {
                        return (ETranscoderAvailability)Enum.Parse(typeof(ETranscoderAvailability), parts[1].Trim());
                    }
                }
            }

            return ETranscoderAvailability.kNoGPUsFound;
        }
    }
}
