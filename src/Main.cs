/*
 * Shows a dialog that asks SystemHelper whether a GPU transcoder can be used, and reports the
 * state of its driver and codec prerequisites. Main_Load enables a one-shot start timer, whose
 * tick calls CheckGpu. CheckGpu tries kGpu_CUDA first, falls back to kGpu_ATI, stores the chosen
 * transcoder and its availability in fields, and has UpdateUi set the labels, pictures, link
 * visibility and form height for that state. Clicking a driver or codec link opens the page and
 * starts updateTimer, which queries the same transcoder on each tick and redraws once the answer
 * differs from the stored one.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.Utils;
using AlnoZa.VideoFileToIPOD_EXTERN;
using PrerequisiteCheck.Properties;

namespace PrerequisiteCheck
{
    /// <summary>
    /// Shows Prerequisite form.
    /// </summary>
    public class Main : DvsMain
    {
        #region Resources

        /// <summary>
        /// Link data attached to driverLink by CheckGpu when kGpu_ATI is chosen.
        /// </summary>
        private const string AtiDriverUpdateUrl = "http://www2.ati.com/drivers/auto/amddriverdownloader.exe";

        /// <summary>
        /// Link data attached to driverLink by CheckGpu when kGpu_CUDA is chosen.
        /// </summary>
        private const string NvidiaDriverUpdateUrl = "http://www.nvidia.com/Download/Scan.aspx?lang=en-us";

        /// <summary>
        /// Attached to codecLink in the constructor; that link is shown only in the kNoAmdCodecs
        /// layout.
        /// </summary>
        private const string AtiDriverOnlyUrl = "http://www2.ati.com/drivers/12-6_vista_win7_32-64_xcode.exe";

        /// <summary>
        /// Attached to kliteLink in the constructor; that link is shown only in the kNoKLite
        /// layout.
        /// </summary>
        private const string KLiteCodecPackUrl = "http://www.codecguide.com/download_kl.htm";

        /// <summary>
        /// Attached to helpLink in the constructor.
        /// </summary>
        private const string HelpUrl = "https://en.wikipedia.org/wiki/Hardware_acceleration";

        #endregion

        /// <summary>
        /// Current transcoder.
        /// </summary>
        private EGpuTranscoder transcoder;
        /// <summary>
        /// State that UpdateUi last drew. UpdateTimer_Tick compares each new query against it, so
        /// it must change together with every redraw.
        /// </summary>
        private SystemHelper.ETranscoderAvailability availability;

        /// <summary>
        /// Counts re-check ticks since the last state change, and is reset to zero when a change is
        /// seen.
        /// </summary>
        private int checkCount;
        /// <summary>
        /// Form height recorded in Main_Load, after the culture has been applied.
        /// </summary>
        private int formHeight;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Main()
        {
            // Must run first, because it creates the link labels that the following Links.Add
            // calls use.
            InitializeComponent();
            // Each link starts at character 0 and carries the URL as LinkData, which the click
            // handlers pass to OpenUrl.
            codecLink.Links.Add(0, AtiDriverOnlyUrl.Length, AtiDriverOnlyUrl);
            kliteLink.Links.Add(0, KLiteCodecPackUrl.Length, KLiteCodecPackUrl);
            helpLink.Links.Add(0, HelpUrl.Length, HelpUrl);

            // Setting chkShowForm.Checked to true raises CheckedChanged, which is already wired
            // up, so a stored 1 is written straight back to the registry.
            LoadRegistryData();
        }

        /// <summary>
        /// Starts the first check.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartTimer_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes the check run only once. It runs from this tick, so
            // it happens after the Load handler has returned.
            startTimer.Enabled = false;
            CheckGpu();
        }

        /// <summary>
        /// Check GPU, CodecPack and Drivers state.
        /// </summary>
        private bool CheckGpu()
        {
            // Stays kGpu_None if neither query leads to a transcoder being chosen.
            transcoder = EGpuTranscoder.kGpu_None;
            availability = SystemHelper.GetTranscoderAvailability(EGpuTranscoder.kGpu_CUDA);

            // Only these three results count as a failed kGpu_CUDA query. A result such as
            // kNoDriverFound still selects kGpu_CUDA in the else branch.
            if (availability == SystemHelper.ETranscoderAvailability.kNoGPUsFound
                || availability == SystemHelper.ETranscoderAvailability.kUnsupported
                || availability == SystemHelper.ETranscoderAvailability.kUnknown)
            {
                // Overwrites the kGpu_CUDA result, so UpdateUi and later polling compare against
                // the kGpu_ATI answer.
                availability = SystemHelper.GetTranscoderAvailability(EGpuTranscoder.kGpu_ATI);

                // Only kUnsupported and kUnknown are excluded here. A kGpu_ATI result of
                // kNoGPUsFound still selects kGpu_ATI, and UpdateUi then draws the not-supported
                // layout.
                if (availability != SystemHelper.ETranscoderAvailability.kUnsupported
                    && availability != SystemHelper.ETranscoderAvailability.kUnknown)
                {
                    transcoder = EGpuTranscoder.kGpu_ATI;
                    // CheckGpu is called only from the one-shot start timer, so driverLink
                    // receives one link.
                    driverLink.Links.Add(0, AtiDriverUpdateUrl.Length, AtiDriverUpdateUrl);
                }
            }
            else
            {
                transcoder = EGpuTranscoder.kGpu_CUDA;
                driverLink.Links.Add(0, NvidiaDriverUpdateUrl.Length, NvidiaDriverUpdateUrl);
            }

            UpdateUi(availability);

            // True only for kReady. StartTimer_Tick ignores the result.
            return (availability == SystemHelper.ETranscoderAvailability.kReady);
        }

        /// <summary>
        /// Text about supported GPU acceleration.
        /// </summary>
        private string GetGpuSupportedText()
        {
            // Any transcoder other than kGpu_ATI, including kGpu_None, gets the NVIDIA resource
            // string.
            return string.Format(StringResources.GpuAccelerationIsSupported_template, transcoder == EGpuTranscoder.kGpu_ATI ? StringResources.ATI : StringResources.NVIDIA);
        }

        /// <summary>
        /// Fit form height to the label.
        /// </summary>
        /// <param name="label"></param>
        private void FitHeight(Label label)
        {
            // Adds 118 pixels below the label, or 153 when warningLabel holds text. For example, a
            // label bottom of 200 with an empty warning gives 318.
            int height = label.Bottom + (string.IsNullOrEmpty(warningLabel.Text) ? 118 : 153);

            // Small differences are ignored: with a target of 318 and a current Height of 320
            // nothing changes, while 330 would be resized.
            if (Math.Abs(height - Height) > 4)
            {
                Height = height;
            }
        }

        /// <summary>
        /// Center picture vertically on the label.
        /// </summary>
        private void AlignPicture(PictureBox picture, Label label, int offset)
        {
            // Centers by half the height difference, using integer division. A 16 px picture on a
            // label at Top 100 with Height 30 gives 100 - (-14)/2 = 107, plus the offset.
            picture.Top = label.Top - (picture.Height - label.Height) / 2 + offset;
        }

        /// <summary>
        /// Fill UI with data.
        /// </summary>
        /// <param name="state">GPU capability state.</param>
        private void UpdateUi(SystemHelper.ETranscoderAvailability state)
        {
            Text = StringResources.GpuPrerequisitesCheck;
            titleLabel.Text = StringResources.PrerequisitesCheck;

            // The switch has no default, so any other state leaves the controls as they were.
            switch (state)
            {
                case SystemHelper.ETranscoderAvailability.kNoGPUsFound:
                case SystemHelper.ETranscoderAvailability.kUnsupported:
                case SystemHelper.ETranscoderAvailability.kUnknown:
                    {
                        int offset;
                        // dpiX comes from the base form. Above 96 the two messages go on separate
                        // lines with offset 1; otherwise they share one line with offset -4.
                        if (this.dpiX > 96f)
                        {
                            gpuLabel.Text = string.Format("{0}\n{1}", StringResources.GpuAccelerationNotSupported, StringResources.AccelerationNotAvailable);
                            offset = 1;
                        }
                        else
                        {
                            gpuLabel.Text = string.Format("{0} {1}", StringResources.GpuAccelerationNotSupported, StringResources.AccelerationNotAvailable);
                            offset = -4;
                        }

                        gpuPicture.Image = Resources.Warning;
                        AlignPicture(gpuPicture, gpuLabel, offset);
                        driverLabel.Visible = false;
                        driverLink.Visible = false;
                        driverPicture.Visible = false;
                        codecLabel.Visible = false;
                        codecLink.Visible = false;
                        codecPicture.Visible = false;
                        kliteLabel.Visible = false;
                        kliteLink.Visible = false;
                        klitePicture.Visible = false;
                        // Cleared before FitHeight so that the smaller 118-pixel margin applies.
                        warningLabel.Text = "";
                        FitHeight(gpuLabel);
                    }
                    break;
                case SystemHelper.ETranscoderAvailability.kNoDriverFound:
                    {
                        // AutoSize lets Bottom and Height follow the text before AlignPicture and
                        // FitHeight read them.
                        gpuLabel.AutoSize = true;
                        gpuLabel.Text = GetGpuSupportedText();
                        gpuPicture.Image = Resources.Ok;
                        driverLabel.Text = string.Format(StringResources.DriversNotUpToDate_template, transcoder == EGpuTranscoder.kGpu_ATI ? StringResources.ATI : StringResources.NVIDIA);
                        driverLabel.Visible = true;
                        // Shows the link that CheckGpu added for the chosen transcoder.
                        driverLink.Visible = true;
                        driverPicture.Image = Resources.Warning;
                        driverPicture.Visible = true;
                        AlignPicture(driverPicture, driverLabel, 0);
                        codecLabel.Visible = false;
                        codecLink.Visible = false;
                        codecPicture.Visible = false;
                        kliteLabel.Visible = false;
                        kliteLink.Visible = false;
                        klitePicture.Visible = false;
                        // warningLabel is not cleared in this branch or the next two, so FitHeight
                        // uses whatever text it already holds.
                        FitHeight(driverLabel);
                    }
                    break;
                case SystemHelper.ETranscoderAvailability.kNoAmdCodecs:
                    {
                        gpuLabel.AutoSize = true;
                        gpuLabel.Text = GetGpuSupportedText();
                        gpuPicture.Image = Resources.Ok;
                        driverLabel.Text = string.Format(StringResources.DriversUpToDate_template, transcoder == EGpuTranscoder.kGpu_ATI ? StringResources.ATI : StringResources.NVIDIA);
                        driverLabel.Visible = true;
                        driverLink.Visible = false;
                        driverPicture.Image = Resources.Ok;
                        driverPicture.Visible = true;
                        AlignPicture(driverPicture, driverLabel, 0);
                        // The codec row always uses the ATI name and the klite row uses the NVIDIA
                        // name, whatever transcoder was chosen.
                        codecLabel.Text = string.Format(StringResources.CodecPackOutOfDate_template, StringResources.ATI);
                        codecLabel.Visible = true;
                        codecLink.Visible = true;
                        codecPicture.Image = Resources.Warning;
                        codecPicture.Visible = true;
                        AlignPicture(codecPicture, codecLabel, 0);
                        kliteLabel.Visible = false;
                        kliteLink.Visible = false;
                        klitePicture.Visible = false;
                        FitHeight(codecLabel);
                    }
                    break;
                // The codec row is reported as up to date, and only the klite row carries a
                // warning and a link.
                case SystemHelper.ETranscoderAvailability.kNoKLite:
                    {
                        gpuLabel.AutoSize = true;
                        gpuLabel.Text = GetGpuSupportedText();
                        gpuPicture.Image = Resources.Ok;
                        driverLabel.Text = string.Format(StringResources.DriversUpToDate_template, transcoder == EGpuTranscoder.kGpu_ATI ? StringResources.ATI : StringResources.NVIDIA);
                        driverLabel.Visible = true;
                        driverLink.Visible = false;
                        driverPicture.Image = Resources.Ok;
                        driverPicture.Visible = true;
                        AlignPicture(driverPicture, driverLabel, 0);
                        codecLabel.Text = string.Format(StringResources.CodecPackUpToDate_template, StringResources.ATI);
                        codecLabel.Visible = true;
                        codecLink.Visible = false;
                        codecPicture.Image = Resources.Ok;
                        codecPicture.Visible = true;
                        AlignPicture(codecPicture, codecLabel, 0);
                        kliteLabel.Text = string.Format(StringResources.CodecPackOutOfDate_template, StringResources.NVIDIA);
                        kliteLabel.Visible = true;
                        kliteLink.Visible = true;
                        klitePicture.Image = Resources.Warning;
                        klitePicture.Visible = true;
                        AlignPicture(klitePicture, kliteLabel, 0);
                        FitHeight(kliteLabel);
                    }
                    break;
                case SystemHelper.ETranscoderAvailability.kReady:
                    {
                        // Decides whether the codec and klite rows appear. Without them the form
                        // is fitted to driverLabel instead.
                        bool isAti = (transcoder == EGpuTranscoder.kGpu_ATI);

                        gpuLabel.AutoSize = true;
                        gpuLabel.Text = GetGpuSupportedText();
                        gpuPicture.Image = Resources.Ok;
                        driverLabel.Text = string.Format(StringResources.DriversUpToDate_template, isAti ? StringResources.ATI : StringResources.NVIDIA);
                        driverLabel.Visible = true;
                        driverLink.Visible = false;
                        driverPicture.Image = Resources.Ok;
                        driverPicture.Visible = true;
                        AlignPicture(driverPicture, driverLabel, 0);
                        codecLabel.Text = string.Format(StringResources.CodecPackUpToDate_template, StringResources.ATI);
                        codecLabel.Visible = isAti;
                        codecLink.Visible = false;
                        codecPicture.Image = Resources.Ok;
                        codecPicture.Visible = isAti;
                        // Hidden rows are still aligned, so their positions are correct if a later
                        // state shows them.
                        AlignPicture(codecPicture, codecLabel, 0);
                        kliteLabel.Text = string.Format(StringResources.CodecPackUpToDate_template, StringResources.NVIDIA);
                        kliteLabel.Visible = isAti;
                        kliteLink.Visible = false;
                        klitePicture.Image = Resources.Ok;
                        klitePicture.Visible = isAti;
                        AlignPicture(klitePicture, kliteLabel, 0);
                        warningLabel.Text = "";
                        FitHeight(isAti ? kliteLabel : driverLabel);
                    }
                    break;
            }
        }

        /// <summary>
        /// Re-check timer handler: updates UI when the state has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // Counted on every tick, whether or not the state changed.
            checkCount++;
            SystemHelper.ETranscoderAvailability current = SystemHelper.GetTranscoderAvailability(transcoder);

            // If nothing changed, the timer keeps firing at its 1000 ms interval.
            if (availability == current)
            {
                return;
            }

            // A single change ends polling until another driver, codec or klite link click starts
            // it again.
            updateTimer.Stop();
            checkCount = 0;
            UpdateUi(current);
            // Stored after the redraw, so the next tick compares against what is now on screen.
            availability = current;
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Stops polling before the message loop ends.
            updateTimer.Stop();
            // Both AcceptButton and CancelButton point to btnOK, so Enter and Esc also reach this
            // exit.
            Application.Exit();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // The culture is applied before the height is recorded and before the check is
            // scheduled.
            locMgr.ApplyCultureForAll(null);
            formHeight = Height;
            // Schedules the first CheckGpu through StartTimer_Tick.
            startTimer.Enabled = true;
        }

        private void DriverLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts polling so that a driver installed from the opened page is picked up without
            // restarting the form.
            updateTimer.Start();
            OpenUrl(e.Link.LinkData as string);
        }

        private void CodecLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            updateTimer.Start();
            OpenUrl(e.Link.LinkData as string);
        }

        private void HelpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Unlike the other links, this one does not start polling.
            OpenUrl(e.Link.LinkData as string);
        }

        private void KliteLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            updateTimer.Start();
            OpenUrl(e.Link.LinkData as string);
        }

        /// <summary>
        /// CheckBox state changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkShowForm_CheckedChanged(object sender, EventArgs e)
        {
            // Stores 1 or 0 under the Manager program key. The first argument is false here, as it
            // is in LoadRegistryData.
            Regedit.WriteValue(false, Programs.GetRegKey(Programs.ID.Manager), AlnoZa.AppFxApi.Defs.PN.ShowPrerequisiteForm.ToString(), chkShowForm.Checked ? 1 : 0);
        }

        private void LoadRegistryData()
        {
            // Defaults to 1 when nothing is stored, so the box starts checked. Any stored value
            // other than 1 leaves it unchecked.
            int showForm = Regedit.ReadInt(false, Programs.GetRegKey(Programs.ID.Manager), AlnoZa.AppFxApi.Defs.PN.ShowPrerequisiteForm.ToString(), 1);
            chkShowForm.Checked = (showForm == 1);
        }

        /// <summary>
        /// Open webpage.
        /// </summary>
        /// <param name="url"></param>
        private void OpenUrl(string url)
        {
            // Process.Start hands the URL to the shell, which opens it with the default handler
            // for that link. Mono's shell does not reach that handler on Unix, so xdg-open is
            // started there instead.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", url);
            }
            else
            {
                // url is the LinkData string of the clicked link.
                Process.Start(url);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns both timers, so they are disposed here.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class still runs when disposing is false.
            base.Dispose(disposing);
        }

        #region Components initialization

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.gpuLabel = new System.Windows.Forms.Label();
            this.driverLabel = new System.Windows.Forms.Label();
            this.codecLabel = new System.Windows.Forms.Label();
            this.codecLink = new System.Windows.Forms.LinkLabel();
            this.driverLink = new System.Windows.Forms.LinkLabel();
            this.footerLabel = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.startTimer = new System.Windows.Forms.Timer(this.components);
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.titleLabel = new System.Windows.Forms.Label();
            this.headerLabel = new System.Windows.Forms.Label();
            this.helpLink = new System.Windows.Forms.LinkLabel();
            this.warningLabel = new System.Windows.Forms.Label();
            this.codecPicture = new System.Windows.Forms.PictureBox();
            this.driverPicture = new System.Windows.Forms.PictureBox();
            this.gpuPicture = new System.Windows.Forms.PictureBox();
            this.chkShowForm = new System.Windows.Forms.CheckBox();
            this.klitePicture = new System.Windows.Forms.PictureBox();
            this.kliteLink = new System.Windows.Forms.LinkLabel();
            this.kliteLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.codecPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.driverPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpuPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.klitePicture)).BeginInit();
            this.SuspendLayout();
            // 
            // gpuLabel
            // 
            resources.ApplyResources(this.gpuLabel, "gpuLabel");
            this.gpuLabel.Name = "gpuLabel";
            // 
            // driverLabel
            // 
            resources.ApplyResources(this.driverLabel, "driverLabel");
            this.driverLabel.Name = "driverLabel";
            // 
            // codecLabel
            // 
            resources.ApplyResources(this.codecLabel, "codecLabel");
            this.codecLabel.Name = "codecLabel";
            // 
            // codecLink
            // 
            resources.ApplyResources(this.codecLink, "codecLink");
            this.codecLink.LinkColor = System.Drawing.Color.FromArgb(0, 157, 226);
            this.codecLink.Name = "codecLink";
            this.codecLink.TabStop = true;
            this.codecLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CodecLink_LinkClicked);
            // 
            // driverLink
            // 
            resources.ApplyResources(this.driverLink, "driverLink");
            this.driverLink.LinkColor = System.Drawing.Color.FromArgb(0, 157, 226);
            this.driverLink.Name = "driverLink";
            this.driverLink.TabStop = true;
            this.driverLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DriverLink_LinkClicked);
            // 
            // footerLabel
            // 
            resources.ApplyResources(this.footerLabel, "footerLabel");
            this.footerLabel.BackColor = System.Drawing.Color.FromArgb(238, 240, 242);
            this.footerLabel.Name = "footerLabel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // startTimer
            // 
            this.startTimer.Tick += new System.EventHandler(this.StartTimer_Tick);
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 1000;
            this.updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // headerLabel
            // 
            resources.ApplyResources(this.headerLabel, "headerLabel");
            this.headerLabel.BackColor = System.Drawing.Color.FromArgb(238, 240, 242);
            this.headerLabel.Name = "headerLabel";
            // 
            // helpLink
            // 
            resources.ApplyResources(this.helpLink, "helpLink");
            this.helpLink.LinkColor = System.Drawing.Color.FromArgb(0, 157, 226);
            this.helpLink.Name = "helpLink";
            this.helpLink.TabStop = true;
            this.helpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpLink_LinkClicked);
            // 
            // warningLabel
            // 
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.Name = "warningLabel";
            // 
            // codecPicture
            // 
            this.codecPicture.BackColor = System.Drawing.Color.Transparent;
            this.codecPicture.Image = PrerequisiteCheck.Properties.Resources.Ok;
            resources.ApplyResources(this.codecPicture, "codecPicture");
            this.codecPicture.Name = "codecPicture";
            this.codecPicture.TabStop = false;
            // 
            // driverPicture
            // 
            this.driverPicture.BackColor = System.Drawing.Color.Transparent;
            this.driverPicture.Image = PrerequisiteCheck.Properties.Resources.Warning;
            resources.ApplyResources(this.driverPicture, "driverPicture");
            this.driverPicture.Name = "driverPicture";
            this.driverPicture.TabStop = false;
            // 
            // gpuPicture
            // 
            this.gpuPicture.BackColor = System.Drawing.Color.Transparent;
            this.gpuPicture.Image = PrerequisiteCheck.Properties.Resources.Ok;
            resources.ApplyResources(this.gpuPicture, "gpuPicture");
            this.gpuPicture.Name = "gpuPicture";
            this.gpuPicture.TabStop = false;
            // 
            // chkShowForm
            // 
            resources.ApplyResources(this.chkShowForm, "chkShowForm");
            this.chkShowForm.Name = "chkShowForm";
            this.chkShowForm.UseVisualStyleBackColor = true;
            this.chkShowForm.CheckedChanged += new System.EventHandler(this.ChkShowForm_CheckedChanged);
            // 
            // klitePicture
            // 
            this.klitePicture.BackColor = System.Drawing.Color.Transparent;
            this.klitePicture.Image = PrerequisiteCheck.Properties.Resources.Ok;
            resources.ApplyResources(this.klitePicture, "klitePicture");
            this.klitePicture.Name = "klitePicture";
            this.klitePicture.TabStop = false;
            // 
            // kliteLink
            // 
            resources.ApplyResources(this.kliteLink, "kliteLink");
            this.kliteLink.LinkColor = System.Drawing.Color.FromArgb(0, 157, 226);
            this.kliteLink.Name = "kliteLink";
            this.kliteLink.TabStop = true;
            this.kliteLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.KliteLink_LinkClicked);
            // 
            // kliteLabel
            // 
            resources.ApplyResources(this.kliteLabel, "kliteLabel");
            this.kliteLabel.Name = "kliteLabel";
            // 
            // Main
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkShowForm);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.kliteLink);
            this.Controls.Add(this.helpLink);
            this.Controls.Add(this.driverLink);
            this.Controls.Add(this.codecLink);
            this.Controls.Add(this.klitePicture);
            this.Controls.Add(this.codecPicture);
            this.Controls.Add(this.driverPicture);
            this.Controls.Add(this.gpuPicture);
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.footerLabel);
            this.Controls.Add(this.codecLabel);
            this.Controls.Add(this.driverLabel);
            this.Controls.Add(this.gpuLabel);
            this.Controls.Add(this.kliteLabel);
            this.Controls.Add(this.warningLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Main";
            this.Load += new System.EventHandler(this.Main_Load);
            ((System.ComponentModel.ISupportInitialize)(this.codecPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.driverPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpuPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.klitePicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Controls

        /// <summary>
        /// Container passed to both Timer constructors. Dispose releases everything it holds.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// GPU state label.
        /// </summary>
        private System.Windows.Forms.Label gpuLabel;

        /// <summary>
        /// Driver state label.
        /// </summary>
        private System.Windows.Forms.Label driverLabel;

        /// <summary>
        /// Codec pack state label.
        /// </summary>
        private System.Windows.Forms.Label codecLabel;

        /// <summary>
        /// Codec pack link, shown in the kNoAmdCodecs layout.
        /// </summary>
        private System.Windows.Forms.LinkLabel codecLink;

        /// <summary>
        /// Driver update link.
        /// </summary>
        private System.Windows.Forms.LinkLabel driverLink;

        /// <summary>
        /// Shaded footer strip with the same background color as headerLabel.
        /// </summary>
        private System.Windows.Forms.Label footerLabel;

        /// <summary>
        /// Serves as both the accept and the cancel button; its click stops updateTimer and exits
        /// the application.
        /// </summary>
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// One-shot timer: enabled in Main_Load and disabled on its first tick.
        /// </summary>
        private System.Windows.Forms.Timer startTimer;

        /// <summary>
        /// Re-check timer.
        /// </summary>
        private System.Windows.Forms.Timer updateTimer;

        /// <summary>
        /// Set to the PrerequisitesCheck string on every UpdateUi call.
        /// </summary>
        private System.Windows.Forms.Label titleLabel;

        private System.Windows.Forms.Label headerLabel;

        /// <summary>
        /// Opens HelpUrl without starting re-checks.
        /// </summary>
        private System.Windows.Forms.LinkLabel helpLink;

        /// <summary>
        /// Shows Warning in the not-supported layout and Ok in every other state.
        /// </summary>
        private System.Windows.Forms.PictureBox gpuPicture;

        /// <summary>
        /// Shown with a warning for kNoDriverFound and with Ok in the later states.
        /// </summary>
        private System.Windows.Forms.PictureBox driverPicture;

        private System.Windows.Forms.PictureBox codecPicture;

        /// <summary>
        /// Its emptiness selects the 118- or 153-pixel margin in FitHeight.
        /// </summary>
        private System.Windows.Forms.Label warningLabel;

        /// <summary>
        /// Check box.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowForm;

        /// <summary>
        /// Warning picture for kNoKLite; shown with Ok only when kReady and the transcoder is
        /// kGpu_ATI.
        /// </summary>
        private System.Windows.Forms.PictureBox klitePicture;

        /// <summary>
        /// Link to KLiteCodecPackUrl; clicking it starts re-checks.
        /// </summary>
        private System.Windows.Forms.LinkLabel kliteLink;

        /// <summary>
        /// Uses the CodecPackOutOfDate or CodecPackUpToDate template with the NVIDIA name.
        /// </summary>
        private System.Windows.Forms.Label kliteLabel;

        #endregion

        #endregion
    }
}
