namespace BraviTra
{
    partial class Form_Scan
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Scan));
            this.panel_Title = new System.Windows.Forms.Panel();
            this.lb_PELVILIAIcon = new System.Windows.Forms.Label();
            this.lb_status = new System.Windows.Forms.Label();
            this.lb_preview = new System.Windows.Forms.Label();
            this.lb_scan = new System.Windows.Forms.Label();
            this.lb_process = new System.Windows.Forms.Label();
            this.btn_user = new System.Windows.Forms.Button();
            this.btn_help = new System.Windows.Forms.Button();
            this.btn_setting = new System.Windows.Forms.Button();
            this.btn_min = new System.Windows.Forms.Button();
            this.btn_max = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.panel_select = new System.Windows.Forms.Panel();
            this.btn_head = new System.Windows.Forms.Button();
            this.lb_head = new System.Windows.Forms.Label();
            this.btn_obj = new System.Windows.Forms.Button();
            this.lb_obj = new System.Windows.Forms.Label();
            this.btn_body = new System.Windows.Forms.Button();
            this.lb_body = new System.Windows.Forms.Label();
            this.btn_mask = new System.Windows.Forms.Button();
            this.lb_mask = new System.Windows.Forms.Label();
            this.panel_importBtn = new System.Windows.Forms.Panel();
            this.btn_import = new System.Windows.Forms.Button();
            this.btn_ScanTip = new System.Windows.Forms.Button();
            this.panel_scan = new System.Windows.Forms.Panel();
            this.pBox_preview = new System.Windows.Forms.PictureBox();
            this.btn_alert = new System.Windows.Forms.Button();
            this.lb_MaskAlert = new System.Windows.Forms.Label();
            this.panel_retryDialog = new System.Windows.Forms.Panel();
            this.btn_retryYes = new System.Windows.Forms.Button();
            this.btn_retryNo = new System.Windows.Forms.Button();
            this.panel_error = new System.Windows.Forms.Panel();
            this.lb_error_title = new System.Windows.Forms.Label();
            this.lb_error = new System.Windows.Forms.Label();
            this.lb_error_code = new System.Windows.Forms.Label();
            this.panel_btnStart = new System.Windows.Forms.Panel();
            this.btn_start = new System.Windows.Forms.Button();
            this.panel_process = new System.Windows.Forms.Panel();
            this.panel_retryBtn = new System.Windows.Forms.Panel();
            this.btn_retry = new System.Windows.Forms.Button();
            this.panel_stopBtn = new System.Windows.Forms.Panel();
            this.btn_stop = new System.Windows.Forms.Button();
            this.panel_setting = new System.Windows.Forms.Panel();
            this.btn_language = new System.Windows.Forms.Button();
            this.panel_language1 = new System.Windows.Forms.Panel();
            this.lb_selectedLanguage = new System.Windows.Forms.Label();
            this.btn_sound = new System.Windows.Forms.Button();
            this.panel_sound1 = new System.Windows.Forms.Panel();
            this.lb_selectedSound = new System.Windows.Forms.Label();
            this.btn_export = new System.Windows.Forms.Button();
            this.panel_export1 = new System.Windows.Forms.Panel();
            this.lb_selectedFormat = new System.Windows.Forms.Label();
            this.btn_explanationExport = new System.Windows.Forms.Button();
            this.btn_ScanSensitivity = new System.Windows.Forms.Button();
            this.panel_ScanSensitivity = new System.Windows.Forms.Panel();
            this.lb_selectedScanSensitivity = new System.Windows.Forms.Label();
            this.btn_explanationSensitivity = new System.Windows.Forms.Button();
            this.panel_bodySetting = new System.Windows.Forms.Panel();
            this.btn_quality = new System.Windows.Forms.Button();
            this.panel_quality1 = new System.Windows.Forms.Panel();
            this.lb_selectedQuality = new System.Windows.Forms.Label();
            this.btn_explanationQuality = new System.Windows.Forms.Button();
            this.btn_dominant = new System.Windows.Forms.Button();
            this.panel_dominant1 = new System.Windows.Forms.Panel();
            this.lb_selectedDominant = new System.Windows.Forms.Label();
            this.btn_explanationDominant = new System.Windows.Forms.Button();
            this.btn_default = new System.Windows.Forms.Button();
            this.panel_language2 = new System.Windows.Forms.Panel();
            this.lb_language1 = new System.Windows.Forms.Label();
            this.lb_language2 = new System.Windows.Forms.Label();
            this.lb_language3 = new System.Windows.Forms.Label();
            this.lb_dragger = new System.Windows.Forms.Label();
            this.panel_sound2 = new System.Windows.Forms.Panel();
            this.lb_sound_yes = new System.Windows.Forms.Label();
            this.lb_sound_no = new System.Windows.Forms.Label();
            this.panel_export2 = new System.Windows.Forms.Panel();
            this.lb_textureOn = new System.Windows.Forms.Label();
            this.lb_textureOff = new System.Windows.Forms.Label();
            this.panel_ScanSensitivityMenu = new System.Windows.Forms.Panel();
            this.lb_ScanSensitivity_1 = new System.Windows.Forms.Label();
            this.lb_ScanSensitivity_2 = new System.Windows.Forms.Label();
            this.lb_ScanSensitivity_3 = new System.Windows.Forms.Label();
            this.lb_ScanSensitivity_4 = new System.Windows.Forms.Label();
            this.lb_ScanSensitivity_5 = new System.Windows.Forms.Label();
            this.lb_ScanSensitivity_6 = new System.Windows.Forms.Label();
            this.lb_ScanSensitivity_7 = new System.Windows.Forms.Label();
            this.panel_quality2 = new System.Windows.Forms.Panel();
            this.lb_qualityHigh = new System.Windows.Forms.Label();
            this.lb_qualityMedium = new System.Windows.Forms.Label();
            this.lb_qualityLow = new System.Windows.Forms.Label();
            this.panel_dominant2 = new System.Windows.Forms.Panel();
            this.lb_leftHand = new System.Windows.Forms.Label();
            this.lb_rightHand = new System.Windows.Forms.Label();
            this.panel_userInfo = new System.Windows.Forms.Panel();
            this.panel_account = new System.Windows.Forms.Panel();
            this.pBox_account = new System.Windows.Forms.PictureBox();
            this.lb_user = new System.Windows.Forms.Label();
            this.panel_cgpw = new System.Windows.Forms.Panel();
            this.pBox_cgpw = new System.Windows.Forms.PictureBox();
            this.lb_chpw = new System.Windows.Forms.Label();
            this.panel_logout = new System.Windows.Forms.Panel();
            this.pbox_logout = new System.Windows.Forms.PictureBox();
            this.lb_logout = new System.Windows.Forms.Label();
            this.list_status = new System.Windows.Forms.ImageList(this.components);
            this.toolTip_head = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_obj = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_body = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_mask = new System.Windows.Forms.ToolTip(this.components);
            this.timer_scan = new System.Windows.Forms.Timer(this.components);
            this.timer_Timeout = new System.Windows.Forms.Timer(this.components);
            this.panel_Title.SuspendLayout();
            this.panel_select.SuspendLayout();
            this.panel_importBtn.SuspendLayout();
            this.panel_scan.SuspendLayout();
            this.pBox_preview.SuspendLayout();
            this.panel_retryDialog.SuspendLayout();
            this.panel_error.SuspendLayout();
            this.panel_btnStart.SuspendLayout();
            this.panel_process.SuspendLayout();
            this.panel_retryBtn.SuspendLayout();
            this.panel_stopBtn.SuspendLayout();
            this.panel_setting.SuspendLayout();
            this.panel_language1.SuspendLayout();
            this.panel_sound1.SuspendLayout();
            this.panel_export1.SuspendLayout();
            this.panel_ScanSensitivity.SuspendLayout();
            this.panel_bodySetting.SuspendLayout();
            this.panel_quality1.SuspendLayout();
            this.panel_dominant1.SuspendLayout();
            this.panel_language2.SuspendLayout();
            this.panel_sound2.SuspendLayout();
            this.panel_export2.SuspendLayout();
            this.panel_ScanSensitivityMenu.SuspendLayout();
            this.panel_quality2.SuspendLayout();
            this.panel_dominant2.SuspendLayout();
            this.panel_userInfo.SuspendLayout();
            this.panel_account.SuspendLayout();
            this.panel_cgpw.SuspendLayout();
            this.panel_logout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_preview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_account)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_cgpw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_logout)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Title
            // 
            this.panel_Title.Controls.Add(this.lb_PELVILIAIcon);
            this.panel_Title.Controls.Add(this.lb_status);
            this.panel_Title.Controls.Add(this.lb_preview);
            this.panel_Title.Controls.Add(this.lb_scan);
            this.panel_Title.Controls.Add(this.lb_process);
            this.panel_Title.Controls.Add(this.btn_user);
            this.panel_Title.Controls.Add(this.btn_help);
            this.panel_Title.Controls.Add(this.btn_setting);
            this.panel_Title.Controls.Add(this.btn_min);
            this.panel_Title.Controls.Add(this.btn_max);
            this.panel_Title.Controls.Add(this.btn_close);
            this.panel_Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.panel_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Title.Name = "panel_Title";
            this.panel_Title.Size = new System.Drawing.Size(1280, 48);
            this.panel_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_Title_MouseDown);
            this.panel_Title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_Title_MouseMove);
            // 
            // lb_PELVILIAIcon
            // 
            this.lb_PELVILIAIcon.BackColor = System.Drawing.Color.Transparent;
            this.lb_PELVILIAIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_PELVILIAIcon.ForeColor = System.Drawing.Color.White;
            this.lb_PELVILIAIcon.Image = global::BraviTra.Properties.Resources.ic_handy_icon;
            this.lb_PELVILIAIcon.Location = new System.Drawing.Point(8, 4);
            this.lb_PELVILIAIcon.Name = "lb_PELVILIAIcon";
            this.lb_PELVILIAIcon.Size = new System.Drawing.Size(140, 40);
            this.lb_PELVILIAIcon.Text = "";
            this.lb_PELVILIAIcon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_PELVILIAIcon.Click += new System.EventHandler(this.lb_PELVILIAIcon_Click);
            // 
            // lb_status
            // 
            this.lb_status.BackColor = System.Drawing.Color.Transparent;
            this.lb_status.ForeColor = System.Drawing.Color.White;
            this.lb_status.Location = new System.Drawing.Point(420, 12);
            this.lb_status.Name = "lb_status";
            this.lb_status.Size = new System.Drawing.Size(24, 24);
            this.lb_status.Text = "";
            this.lb_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_preview
            // 
            this.lb_preview.BackColor = System.Drawing.Color.Transparent;
            this.lb_preview.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_preview.ForeColor = System.Drawing.Color.White;
            this.lb_preview.Location = new System.Drawing.Point(450, 12);
            this.lb_preview.Name = "lb_preview";
            this.lb_preview.Size = new System.Drawing.Size(300, 24);
            this.lb_preview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_preview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_scan
            // 
            this.lb_scan.BackColor = System.Drawing.Color.Transparent;
            this.lb_scan.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_scan.ForeColor = System.Drawing.Color.White;
            this.lb_scan.Location = new System.Drawing.Point(450, 12);
            this.lb_scan.Name = "lb_scan";
            this.lb_scan.Size = new System.Drawing.Size(300, 24);
            this.lb_scan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_scan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_scan.Visible = false;
            // 
            // lb_process
            // 
            this.lb_process.BackColor = System.Drawing.Color.Transparent;
            this.lb_process.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_process.ForeColor = System.Drawing.Color.White;
            this.lb_process.Location = new System.Drawing.Point(450, 12);
            this.lb_process.Name = "lb_process";
            this.lb_process.Size = new System.Drawing.Size(300, 24);
            this.lb_process.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_process.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_process.Visible = false;
            // 
            // btn_user
            // 
            this.btn_user.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_user.BackColor = System.Drawing.Color.Transparent;
            this.btn_user.BackgroundImage = global::BraviTra.Properties.Resources.btn_user_menu;
            this.btn_user.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_user.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_user.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_user.FlatAppearance.BorderSize = 0;
            this.btn_user.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_user.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_user.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_user.ForeColor = System.Drawing.Color.White;
            this.btn_user.Location = new System.Drawing.Point(860, 8);
            this.btn_user.Name = "btn_user";
            this.btn_user.Size = new System.Drawing.Size(160, 32);
            this.btn_user.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_user.Click += new System.EventHandler(this.btn_user_Click);
            // 
            // btn_help
            // 
            this.btn_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_help.BackColor = System.Drawing.Color.Transparent;
            this.btn_help.BackgroundImage = global::BraviTra.Properties.Resources.btn_help_wiki;
            this.btn_help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_help.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_help.FlatAppearance.BorderSize = 0;
            this.btn_help.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_help.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_help.ForeColor = System.Drawing.Color.White;
            this.btn_help.Location = new System.Drawing.Point(1030, 8);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(32, 32);
            this.btn_help.Click += new System.EventHandler(this.btn_Help_Click);
            this.btn_help.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_help.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_setting
            // 
            this.btn_setting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_setting.BackColor = System.Drawing.Color.Transparent;
            this.btn_setting.BackgroundImage = global::BraviTra.Properties.Resources.btn_setting_square;
            this.btn_setting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_setting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_setting.FlatAppearance.BorderSize = 0;
            this.btn_setting.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_setting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_setting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_setting.ForeColor = System.Drawing.Color.White;
            this.btn_setting.Location = new System.Drawing.Point(1070, 8);
            this.btn_setting.Name = "btn_setting";
            this.btn_setting.Size = new System.Drawing.Size(32, 32);
            this.btn_setting.Click += new System.EventHandler(this.btn_Setting_Click);
            this.btn_setting.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_setting.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_min
            // 
            this.btn_min.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_min.BackColor = System.Drawing.Color.Transparent;
            this.btn_min.BackgroundImage = global::BraviTra.Properties.Resources.btn_minimize_normal;
            this.btn_min.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_min.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_min.FlatAppearance.BorderSize = 0;
            this.btn_min.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_min.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_min.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_min.ForeColor = System.Drawing.Color.White;
            this.btn_min.Location = new System.Drawing.Point(1140, 8);
            this.btn_min.Name = "btn_min";
            this.btn_min.Size = new System.Drawing.Size(40, 32);
            this.btn_min.Click += new System.EventHandler(this.btn_Min_Click);
            this.btn_min.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_min.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_max
            // 
            this.btn_max.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_max.BackColor = System.Drawing.Color.Transparent;
            this.btn_max.BackgroundImage = global::BraviTra.Properties.Resources.btn_maximize_normal;
            this.btn_max.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_max.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_max.FlatAppearance.BorderSize = 0;
            this.btn_max.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_max.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_max.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_max.ForeColor = System.Drawing.Color.White;
            this.btn_max.Location = new System.Drawing.Point(1184, 8);
            this.btn_max.Name = "btn_max";
            this.btn_max.Size = new System.Drawing.Size(40, 32);
            this.btn_max.Click += new System.EventHandler(this.btn_max_Click);
            this.btn_max.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_max.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.BackgroundImage = global::BraviTra.Properties.Resources.btn_close_normal;
            this.btn_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.ForeColor = System.Drawing.Color.White;
            this.btn_close.Location = new System.Drawing.Point(1228, 8);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(40, 32);
            this.btn_close.Click += new System.EventHandler(this.btn_Close_Click);
            this.btn_close.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_close.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // panel_select
            // 
            this.panel_select.Controls.Add(this.btn_head);
            this.panel_select.Controls.Add(this.lb_head);
            this.panel_select.Controls.Add(this.btn_obj);
            this.panel_select.Controls.Add(this.lb_obj);
            this.panel_select.Controls.Add(this.btn_body);
            this.panel_select.Controls.Add(this.lb_body);
            this.panel_select.Controls.Add(this.btn_mask);
            this.panel_select.Controls.Add(this.lb_mask);
            this.panel_select.Controls.Add(this.panel_importBtn);
            this.panel_select.Controls.Add(this.btn_ScanTip);
            this.panel_select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_select.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.panel_select.Location = new System.Drawing.Point(0, 48);
            this.panel_select.Name = "panel_select";
            this.panel_select.Size = new System.Drawing.Size(160, 712);
            // 
            // btn_head
            // 
            this.btn_head.BackColor = System.Drawing.Color.Transparent;
            this.btn_head.BackgroundImage = global::BraviTra.Properties.Resources.btn_selectMode_head_on;
            this.btn_head.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_head.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_head.FlatAppearance.BorderSize = 0;
            this.btn_head.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_head.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_head.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_head.ForeColor = System.Drawing.Color.White;
            this.btn_head.Location = new System.Drawing.Point(11, 30);
            this.btn_head.Name = "btn_head";
            this.btn_head.Size = new System.Drawing.Size(60, 60);
            this.btn_head.Click += new System.EventHandler(this.btn_Head_Click);
            this.btn_head.MouseLeave += new System.EventHandler(this.btn_head_MouseLeave);
            this.btn_head.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_head_MouseMove);
            // 
            // lb_head
            // 
            this.lb_head.BackColor = System.Drawing.Color.Transparent;
            this.lb_head.ForeColor = System.Drawing.Color.White;
            this.lb_head.Location = new System.Drawing.Point(6, 92);
            this.lb_head.Name = "lb_head";
            this.lb_head.Size = new System.Drawing.Size(70, 20);
            this.lb_head.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_obj
            // 
            this.btn_obj.BackColor = System.Drawing.Color.Transparent;
            this.btn_obj.BackgroundImage = global::BraviTra.Properties.Resources.btn_selectMode_object_off;
            this.btn_obj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_obj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_obj.FlatAppearance.BorderSize = 0;
            this.btn_obj.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_obj.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_obj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_obj.ForeColor = System.Drawing.Color.White;
            this.btn_obj.Location = new System.Drawing.Point(80, 30);
            this.btn_obj.Name = "btn_obj";
            this.btn_obj.Size = new System.Drawing.Size(60, 60);
            this.btn_obj.Click += new System.EventHandler(this.btn_Obj_Click);
            this.btn_obj.MouseLeave += new System.EventHandler(this.btn_obj_MouseLeave);
            this.btn_obj.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_obj_MouseMove);
            // 
            // lb_obj
            // 
            this.lb_obj.BackColor = System.Drawing.Color.Transparent;
            this.lb_obj.ForeColor = System.Drawing.Color.White;
            this.lb_obj.Location = new System.Drawing.Point(75, 92);
            this.lb_obj.Name = "lb_obj";
            this.lb_obj.Size = new System.Drawing.Size(70, 20);
            this.lb_obj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_body
            // 
            this.btn_body.BackColor = System.Drawing.Color.Transparent;
            this.btn_body.BackgroundImage = global::BraviTra.Properties.Resources.btn_selectMode_body_off;
            this.btn_body.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_body.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_body.FlatAppearance.BorderSize = 0;
            this.btn_body.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_body.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_body.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_body.ForeColor = System.Drawing.Color.White;
            this.btn_body.Location = new System.Drawing.Point(11, 128);
            this.btn_body.Name = "btn_body";
            this.btn_body.Size = new System.Drawing.Size(60, 60);
            this.btn_body.Click += new System.EventHandler(this.btn_body_Click);
            this.btn_body.MouseLeave += new System.EventHandler(this.btn_body_MouseLeave);
            this.btn_body.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_body_MouseMove);
            // 
            // lb_body
            // 
            this.lb_body.BackColor = System.Drawing.Color.Transparent;
            this.lb_body.ForeColor = System.Drawing.Color.White;
            this.lb_body.Location = new System.Drawing.Point(6, 190);
            this.lb_body.Name = "lb_body";
            this.lb_body.Size = new System.Drawing.Size(70, 20);
            this.lb_body.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_mask
            // 
            this.btn_mask.BackColor = System.Drawing.Color.Transparent;
            this.btn_mask.BackgroundImage = global::BraviTra.Properties.Resources.btn_selectMode_mask_off;
            this.btn_mask.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_mask.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_mask.FlatAppearance.BorderSize = 0;
            this.btn_mask.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_mask.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_mask.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_mask.ForeColor = System.Drawing.Color.White;
            this.btn_mask.Location = new System.Drawing.Point(80, 128);
            this.btn_mask.Name = "btn_mask";
            this.btn_mask.Size = new System.Drawing.Size(60, 60);
            this.btn_mask.Click += new System.EventHandler(this.btn_mask_Click);
            this.btn_mask.MouseLeave += new System.EventHandler(this.btn_mask_MouseLeave);
            this.btn_mask.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_mask_MouseMove);
            // 
            // lb_mask
            // 
            this.lb_mask.BackColor = System.Drawing.Color.Transparent;
            this.lb_mask.ForeColor = System.Drawing.Color.White;
            this.lb_mask.Location = new System.Drawing.Point(75, 190);
            this.lb_mask.Name = "lb_mask";
            this.lb_mask.Size = new System.Drawing.Size(70, 20);
            this.lb_mask.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_importBtn
            // 
            this.panel_importBtn.Controls.Add(this.btn_import);
            this.panel_importBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_importBtn.BackgroundImage = global::BraviTra.Properties.Resources.btn_import;
            this.panel_importBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_importBtn.Location = new System.Drawing.Point(15, 600);
            this.panel_importBtn.Name = "panel_importBtn";
            this.panel_importBtn.Size = new System.Drawing.Size(130, 40);
            this.panel_importBtn.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.panel_importBtn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_import
            // 
            this.btn_import.BackColor = System.Drawing.Color.Transparent;
            this.btn_import.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_import.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_import.FlatAppearance.BorderSize = 0;
            this.btn_import.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_import.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_import.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_import.ForeColor = System.Drawing.Color.White;
            this.btn_import.Name = "btn_import";
            this.btn_import.Click += new System.EventHandler(this.btn_import_Click);
            this.btn_import.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_import.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_ScanTip
            // 
            this.btn_ScanTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_ScanTip.BackColor = System.Drawing.Color.Transparent;
            this.btn_ScanTip.BackgroundImage = global::BraviTra.Properties.Resources.ic_check_box_checked;
            this.btn_ScanTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ScanTip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ScanTip.FlatAppearance.BorderSize = 0;
            this.btn_ScanTip.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_ScanTip.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_ScanTip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ScanTip.ForeColor = System.Drawing.Color.White;
            this.btn_ScanTip.Location = new System.Drawing.Point(15, 660);
            this.btn_ScanTip.Name = "btn_ScanTip";
            this.btn_ScanTip.Size = new System.Drawing.Size(20, 20);
            this.btn_ScanTip.Click += new System.EventHandler(this.btn_ScanTip_Click);
            // 
            // panel_scan
            // 
            this.panel_scan.Controls.Add(this.pBox_preview);
            this.panel_scan.Controls.Add(this.lb_MaskAlert);
            this.panel_scan.Controls.Add(this.panel_retryDialog);
            this.panel_scan.Controls.Add(this.panel_error);
            this.panel_scan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_scan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel_scan.Location = new System.Drawing.Point(160, 48);
            this.panel_scan.Name = "panel_scan";
            this.panel_scan.Size = new System.Drawing.Size(1120, 632);
            // 
            // pBox_preview
            // 
            this.pBox_preview.Controls.Add(this.btn_alert);
            this.pBox_preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pBox_preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pBox_preview.Location = new System.Drawing.Point(0, 53);
            this.pBox_preview.Name = "pBox_preview";
            this.pBox_preview.Size = new System.Drawing.Size(1120, 579);
            this.pBox_preview.TabStop = false;
            this.pBox_preview.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_preview_Paint);
            // 
            // btn_alert
            // 
            this.btn_alert.BackColor = System.Drawing.Color.Transparent;
            this.btn_alert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_alert.FlatAppearance.BorderSize = 0;
            this.btn_alert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_alert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_alert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_alert.ForeColor = System.Drawing.Color.White;
            this.btn_alert.Location = new System.Drawing.Point(1000, 0);
            this.btn_alert.Name = "btn_alert";
            this.btn_alert.Size = new System.Drawing.Size(120, 12);
            this.btn_alert.TabStop = false;
            this.btn_alert.Visible = false;
            // 
            // lb_MaskAlert
            // 
            this.lb_MaskAlert.BackColor = System.Drawing.Color.Transparent;
            this.lb_MaskAlert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lb_MaskAlert.ForeColor = System.Drawing.Color.White;
            this.lb_MaskAlert.Location = new System.Drawing.Point(0, 0);
            this.lb_MaskAlert.Name = "lb_MaskAlert";
            this.lb_MaskAlert.Size = new System.Drawing.Size(1120, 53);
            this.lb_MaskAlert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_MaskAlert.Visible = false;
            // 
            // panel_retryDialog
            // 
            this.panel_retryDialog.Controls.Add(this.btn_retryYes);
            this.panel_retryDialog.Controls.Add(this.btn_retryNo);
            this.panel_retryDialog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panel_retryDialog.Location = new System.Drawing.Point(360, 216);
            this.panel_retryDialog.Name = "panel_retryDialog";
            this.panel_retryDialog.Size = new System.Drawing.Size(400, 200);
            this.panel_retryDialog.Visible = false;
            // 
            // btn_retryYes
            // 
            this.btn_retryYes.BackColor = System.Drawing.Color.Transparent;
            this.btn_retryYes.BackgroundImage = global::BraviTra.Properties.Resources.btn_greenButton;
            this.btn_retryYes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_retryYes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_retryYes.FlatAppearance.BorderSize = 0;
            this.btn_retryYes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_retryYes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_retryYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_retryYes.ForeColor = System.Drawing.Color.White;
            this.btn_retryYes.Location = new System.Drawing.Point(40, 130);
            this.btn_retryYes.Name = "btn_retryYes";
            this.btn_retryYes.Size = new System.Drawing.Size(140, 40);
            this.btn_retryYes.Click += new System.EventHandler(this.btn_RetryYes_Click);
            this.btn_retryYes.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_retryYes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_retryNo
            // 
            this.btn_retryNo.BackColor = System.Drawing.Color.Transparent;
            this.btn_retryNo.BackgroundImage = global::BraviTra.Properties.Resources.btn_redButton;
            this.btn_retryNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_retryNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_retryNo.FlatAppearance.BorderSize = 0;
            this.btn_retryNo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_retryNo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_retryNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_retryNo.ForeColor = System.Drawing.Color.White;
            this.btn_retryNo.Location = new System.Drawing.Point(220, 130);
            this.btn_retryNo.Name = "btn_retryNo";
            this.btn_retryNo.Size = new System.Drawing.Size(140, 40);
            this.btn_retryNo.Click += new System.EventHandler(this.btn_RetryNo_Click);
            this.btn_retryNo.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_retryNo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // panel_error
            // 
            this.panel_error.Controls.Add(this.lb_error_title);
            this.panel_error.Controls.Add(this.lb_error);
            this.panel_error.Controls.Add(this.lb_error_code);
            this.panel_error.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panel_error.Location = new System.Drawing.Point(310, 216);
            this.panel_error.Name = "panel_error";
            this.panel_error.Size = new System.Drawing.Size(500, 200);
            this.panel_error.Visible = false;
            // 
            // lb_error_title
            // 
            this.lb_error_title.BackColor = System.Drawing.Color.Transparent;
            this.lb_error_title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_error_title.ForeColor = System.Drawing.Color.White;
            this.lb_error_title.Location = new System.Drawing.Point(20, 20);
            this.lb_error_title.Name = "lb_error_title";
            this.lb_error_title.Size = new System.Drawing.Size(460, 30);
            this.lb_error_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_error
            // 
            this.lb_error.BackColor = System.Drawing.Color.Transparent;
            this.lb_error.ForeColor = System.Drawing.Color.White;
            this.lb_error.Location = new System.Drawing.Point(20, 60);
            this.lb_error.Name = "lb_error";
            this.lb_error.Size = new System.Drawing.Size(460, 80);
            this.lb_error.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_error_code
            // 
            this.lb_error_code.BackColor = System.Drawing.Color.Transparent;
            this.lb_error_code.ForeColor = System.Drawing.Color.White;
            this.lb_error_code.Location = new System.Drawing.Point(20, 150);
            this.lb_error_code.Name = "lb_error_code";
            this.lb_error_code.Size = new System.Drawing.Size(460, 30);
            this.lb_error_code.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_btnStart
            // 
            this.panel_btnStart.Controls.Add(this.btn_start);
            this.panel_btnStart.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.panel_btnStart.BackgroundImage = global::BraviTra.Properties.Resources.btn_start;
            this.panel_btnStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_btnStart.Location = new System.Drawing.Point(620, 690);
            this.panel_btnStart.Name = "panel_btnStart";
            this.panel_btnStart.Size = new System.Drawing.Size(200, 56);
            this.panel_btnStart.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.panel_btnStart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_start
            // 
            this.btn_start.BackColor = System.Drawing.Color.Transparent;
            this.btn_start.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_start.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_start.FlatAppearance.BorderSize = 0;
            this.btn_start.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_start.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_start.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_start.ForeColor = System.Drawing.Color.White;
            this.btn_start.Name = "btn_start";
            this.btn_start.Click += new System.EventHandler(this.btn_Start_Click);
            this.btn_start.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_start.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // panel_process
            // 
            this.panel_process.Controls.Add(this.panel_retryBtn);
            this.panel_process.Controls.Add(this.panel_stopBtn);
            this.panel_process.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.panel_process.Location = new System.Drawing.Point(520, 690);
            this.panel_process.Name = "panel_process";
            this.panel_process.Size = new System.Drawing.Size(400, 56);
            this.panel_process.Visible = false;
            // 
            // panel_retryBtn
            // 
            this.panel_retryBtn.Controls.Add(this.btn_retry);
            this.panel_retryBtn.BackgroundImage = global::BraviTra.Properties.Resources.btn_retry;
            this.panel_retryBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_retryBtn.Location = new System.Drawing.Point(0, 0);
            this.panel_retryBtn.Name = "panel_retryBtn";
            this.panel_retryBtn.Size = new System.Drawing.Size(190, 56);
            this.panel_retryBtn.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.panel_retryBtn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_retry
            // 
            this.btn_retry.BackColor = System.Drawing.Color.Transparent;
            this.btn_retry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_retry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_retry.FlatAppearance.BorderSize = 0;
            this.btn_retry.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_retry.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_retry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_retry.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_retry.ForeColor = System.Drawing.Color.White;
            this.btn_retry.Name = "btn_retry";
            this.btn_retry.Click += new System.EventHandler(this.btn_Retry_Click);
            this.btn_retry.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_retry.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // panel_stopBtn
            // 
            this.panel_stopBtn.Controls.Add(this.btn_stop);
            this.panel_stopBtn.BackgroundImage = global::BraviTra.Properties.Resources.btn_stop;
            this.panel_stopBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_stopBtn.Location = new System.Drawing.Point(210, 0);
            this.panel_stopBtn.Name = "panel_stopBtn";
            this.panel_stopBtn.Size = new System.Drawing.Size(190, 56);
            this.panel_stopBtn.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.panel_stopBtn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_stop
            // 
            this.btn_stop.BackColor = System.Drawing.Color.Transparent;
            this.btn_stop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_stop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_stop.FlatAppearance.BorderSize = 0;
            this.btn_stop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_stop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_stop.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_stop.ForeColor = System.Drawing.Color.White;
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Click += new System.EventHandler(this.btn_Stop_Click);
            this.btn_stop.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_stop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // panel_setting
            // 
            this.panel_setting.Controls.Add(this.btn_language);
            this.panel_setting.Controls.Add(this.panel_language1);
            this.panel_setting.Controls.Add(this.btn_sound);
            this.panel_setting.Controls.Add(this.panel_sound1);
            this.panel_setting.Controls.Add(this.btn_export);
            this.panel_setting.Controls.Add(this.panel_export1);
            this.panel_setting.Controls.Add(this.btn_explanationExport);
            this.panel_setting.Controls.Add(this.btn_ScanSensitivity);
            this.panel_setting.Controls.Add(this.panel_ScanSensitivity);
            this.panel_setting.Controls.Add(this.btn_explanationSensitivity);
            this.panel_setting.Controls.Add(this.panel_bodySetting);
            this.panel_setting.Controls.Add(this.btn_default);
            this.panel_setting.Controls.Add(this.panel_language2);
            this.panel_setting.Controls.Add(this.panel_sound2);
            this.panel_setting.Controls.Add(this.panel_export2);
            this.panel_setting.Controls.Add(this.panel_ScanSensitivityMenu);
            this.panel_setting.Controls.Add(this.panel_quality2);
            this.panel_setting.Controls.Add(this.panel_dominant2);
            this.panel_setting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_setting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel_setting.Location = new System.Drawing.Point(880, 48);
            this.panel_setting.Name = "panel_setting";
            this.panel_setting.Size = new System.Drawing.Size(400, 500);
            this.panel_setting.Visible = false;
            // 
            // btn_language
            // 
            this.btn_language.BackColor = System.Drawing.Color.Transparent;
            this.btn_language.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_language.FlatAppearance.BorderSize = 0;
            this.btn_language.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_language.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_language.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_language.ForeColor = System.Drawing.Color.White;
            this.btn_language.Location = new System.Drawing.Point(20, 20);
            this.btn_language.Name = "btn_language";
            this.btn_language.Size = new System.Drawing.Size(150, 40);
            this.btn_language.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_language.Click += new System.EventHandler(this.btn_language_Click);
            // 
            // panel_language1
            // 
            this.panel_language1.Controls.Add(this.lb_selectedLanguage);
            this.panel_language1.BackgroundImage = global::BraviTra.Properties.Resources.btn_selector_black;
            this.panel_language1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_language1.Location = new System.Drawing.Point(180, 20);
            this.panel_language1.Name = "panel_language1";
            this.panel_language1.Size = new System.Drawing.Size(160, 40);
            this.panel_language1.Click += new System.EventHandler(this.btn_language_Click);
            // 
            // lb_selectedLanguage
            // 
            this.lb_selectedLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lb_selectedLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_selectedLanguage.ForeColor = System.Drawing.Color.White;
            this.lb_selectedLanguage.Name = "lb_selectedLanguage";
            this.lb_selectedLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_selectedLanguage.Click += new System.EventHandler(this.btn_language_Click);
            // 
            // btn_sound
            // 
            this.btn_sound.BackColor = System.Drawing.Color.Transparent;
            this.btn_sound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_sound.FlatAppearance.BorderSize = 0;
            this.btn_sound.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_sound.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_sound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sound.ForeColor = System.Drawing.Color.White;
            this.btn_sound.Location = new System.Drawing.Point(20, 80);
            this.btn_sound.Name = "btn_sound";
            this.btn_sound.Size = new System.Drawing.Size(150, 40);
            this.btn_sound.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_sound.Click += new System.EventHandler(this.btn_sound_Click);
            // 
            // panel_sound1
            // 
            this.panel_sound1.Controls.Add(this.lb_selectedSound);
            this.panel_sound1.BackgroundImage = global::BraviTra.Properties.Resources.btn_selector_black;
            this.panel_sound1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_sound1.Location = new System.Drawing.Point(180, 80);
            this.panel_sound1.Name = "panel_sound1";
            this.panel_sound1.Size = new System.Drawing.Size(160, 40);
            this.panel_sound1.Click += new System.EventHandler(this.btn_sound_Click);
            // 
            // lb_selectedSound
            // 
            this.lb_selectedSound.BackColor = System.Drawing.Color.Transparent;
            this.lb_selectedSound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_selectedSound.ForeColor = System.Drawing.Color.White;
            this.lb_selectedSound.Name = "lb_selectedSound";
            this.lb_selectedSound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_selectedSound.Click += new System.EventHandler(this.btn_sound_Click);
            // 
            // btn_export
            // 
            this.btn_export.BackColor = System.Drawing.Color.Transparent;
            this.btn_export.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_export.FlatAppearance.BorderSize = 0;
            this.btn_export.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_export.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_export.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_export.ForeColor = System.Drawing.Color.White;
            this.btn_export.Location = new System.Drawing.Point(20, 140);
            this.btn_export.Name = "btn_export";
            this.btn_export.Size = new System.Drawing.Size(150, 40);
            this.btn_export.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_export.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // panel_export1
            // 
            this.panel_export1.Controls.Add(this.lb_selectedFormat);
            this.panel_export1.BackgroundImage = global::BraviTra.Properties.Resources.btn_selector_black;
            this.panel_export1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_export1.Location = new System.Drawing.Point(180, 140);
            this.panel_export1.Name = "panel_export1";
            this.panel_export1.Size = new System.Drawing.Size(160, 40);
            this.panel_export1.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // lb_selectedFormat
            // 
            this.lb_selectedFormat.BackColor = System.Drawing.Color.Transparent;
            this.lb_selectedFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_selectedFormat.ForeColor = System.Drawing.Color.White;
            this.lb_selectedFormat.Name = "lb_selectedFormat";
            this.lb_selectedFormat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_selectedFormat.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // btn_explanationExport
            // 
            this.btn_explanationExport.BackColor = System.Drawing.Color.Transparent;
            this.btn_explanationExport.BackgroundImage = global::BraviTra.Properties.Resources.btn_body_mode_help;
            this.btn_explanationExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_explanationExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_explanationExport.FlatAppearance.BorderSize = 0;
            this.btn_explanationExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_explanationExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_explanationExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_explanationExport.ForeColor = System.Drawing.Color.White;
            this.btn_explanationExport.Location = new System.Drawing.Point(350, 148);
            this.btn_explanationExport.Name = "btn_explanationExport";
            this.btn_explanationExport.Size = new System.Drawing.Size(24, 24);
            this.btn_explanationExport.Click += new System.EventHandler(this.btn_explanationExport_Click);
            this.btn_explanationExport.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_explanationExport.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_ScanSensitivity
            // 
            this.btn_ScanSensitivity.BackColor = System.Drawing.Color.Transparent;
            this.btn_ScanSensitivity.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ScanSensitivity.FlatAppearance.BorderSize = 0;
            this.btn_ScanSensitivity.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_ScanSensitivity.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_ScanSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ScanSensitivity.ForeColor = System.Drawing.Color.White;
            this.btn_ScanSensitivity.Location = new System.Drawing.Point(20, 200);
            this.btn_ScanSensitivity.Name = "btn_ScanSensitivity";
            this.btn_ScanSensitivity.Size = new System.Drawing.Size(150, 40);
            this.btn_ScanSensitivity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_ScanSensitivity.Click += new System.EventHandler(this.btn_ScanSensitivity_Click);
            // 
            // panel_ScanSensitivity
            // 
            this.panel_ScanSensitivity.Controls.Add(this.lb_selectedScanSensitivity);
            this.panel_ScanSensitivity.BackgroundImage = global::BraviTra.Properties.Resources.btn_selector_black;
            this.panel_ScanSensitivity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_ScanSensitivity.Location = new System.Drawing.Point(180, 200);
            this.panel_ScanSensitivity.Name = "panel_ScanSensitivity";
            this.panel_ScanSensitivity.Size = new System.Drawing.Size(160, 40);
            this.panel_ScanSensitivity.Click += new System.EventHandler(this.btn_ScanSensitivity_Click);
            // 
            // lb_selectedScanSensitivity
            // 
            this.lb_selectedScanSensitivity.BackColor = System.Drawing.Color.Transparent;
            this.lb_selectedScanSensitivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_selectedScanSensitivity.ForeColor = System.Drawing.Color.White;
            this.lb_selectedScanSensitivity.Name = "lb_selectedScanSensitivity";
            this.lb_selectedScanSensitivity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_selectedScanSensitivity.Click += new System.EventHandler(this.btn_ScanSensitivity_Click);
            // 
            // btn_explanationSensitivity
            // 
            this.btn_explanationSensitivity.BackColor = System.Drawing.Color.Transparent;
            this.btn_explanationSensitivity.BackgroundImage = global::BraviTra.Properties.Resources.btn_body_mode_help;
            this.btn_explanationSensitivity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_explanationSensitivity.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_explanationSensitivity.FlatAppearance.BorderSize = 0;
            this.btn_explanationSensitivity.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_explanationSensitivity.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_explanationSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_explanationSensitivity.ForeColor = System.Drawing.Color.White;
            this.btn_explanationSensitivity.Location = new System.Drawing.Point(350, 208);
            this.btn_explanationSensitivity.Name = "btn_explanationSensitivity";
            this.btn_explanationSensitivity.Size = new System.Drawing.Size(24, 24);
            this.btn_explanationSensitivity.Click += new System.EventHandler(this.btn_explanationSensitivity_Click);
            this.btn_explanationSensitivity.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_explanationSensitivity.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // panel_bodySetting
            // 
            this.panel_bodySetting.Controls.Add(this.btn_quality);
            this.panel_bodySetting.Controls.Add(this.panel_quality1);
            this.panel_bodySetting.Controls.Add(this.btn_explanationQuality);
            this.panel_bodySetting.Controls.Add(this.btn_dominant);
            this.panel_bodySetting.Controls.Add(this.panel_dominant1);
            this.panel_bodySetting.Controls.Add(this.btn_explanationDominant);
            this.panel_bodySetting.Location = new System.Drawing.Point(0, 260);
            this.panel_bodySetting.Name = "panel_bodySetting";
            this.panel_bodySetting.Size = new System.Drawing.Size(400, 120);
            this.panel_bodySetting.Visible = false;
            // 
            // btn_quality
            // 
            this.btn_quality.BackColor = System.Drawing.Color.Transparent;
            this.btn_quality.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_quality.FlatAppearance.BorderSize = 0;
            this.btn_quality.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_quality.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_quality.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_quality.ForeColor = System.Drawing.Color.White;
            this.btn_quality.Location = new System.Drawing.Point(20, 0);
            this.btn_quality.Name = "btn_quality";
            this.btn_quality.Size = new System.Drawing.Size(150, 40);
            this.btn_quality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_quality.Click += new System.EventHandler(this.btn_quality_Click);
            // 
            // panel_quality1
            // 
            this.panel_quality1.Controls.Add(this.lb_selectedQuality);
            this.panel_quality1.BackgroundImage = global::BraviTra.Properties.Resources.btn_selector_black;
            this.panel_quality1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_quality1.Location = new System.Drawing.Point(180, 0);
            this.panel_quality1.Name = "panel_quality1";
            this.panel_quality1.Size = new System.Drawing.Size(160, 40);
            this.panel_quality1.Click += new System.EventHandler(this.btn_quality_Click);
            // 
            // lb_selectedQuality
            // 
            this.lb_selectedQuality.BackColor = System.Drawing.Color.Transparent;
            this.lb_selectedQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_selectedQuality.ForeColor = System.Drawing.Color.White;
            this.lb_selectedQuality.Name = "lb_selectedQuality";
            this.lb_selectedQuality.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_selectedQuality.Click += new System.EventHandler(this.btn_quality_Click);
            // 
            // btn_explanationQuality
            // 
            this.btn_explanationQuality.BackColor = System.Drawing.Color.Transparent;
            this.btn_explanationQuality.BackgroundImage = global::BraviTra.Properties.Resources.btn_body_mode_help;
            this.btn_explanationQuality.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_explanationQuality.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_explanationQuality.FlatAppearance.BorderSize = 0;
            this.btn_explanationQuality.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_explanationQuality.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_explanationQuality.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_explanationQuality.ForeColor = System.Drawing.Color.White;
            this.btn_explanationQuality.Location = new System.Drawing.Point(350, 8);
            this.btn_explanationQuality.Name = "btn_explanationQuality";
            this.btn_explanationQuality.Size = new System.Drawing.Size(24, 24);
            this.btn_explanationQuality.Click += new System.EventHandler(this.btn_explanation_Click);
            this.btn_explanationQuality.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_explanationQuality.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_dominant
            // 
            this.btn_dominant.BackColor = System.Drawing.Color.Transparent;
            this.btn_dominant.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_dominant.FlatAppearance.BorderSize = 0;
            this.btn_dominant.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_dominant.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_dominant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_dominant.ForeColor = System.Drawing.Color.White;
            this.btn_dominant.Location = new System.Drawing.Point(20, 60);
            this.btn_dominant.Name = "btn_dominant";
            this.btn_dominant.Size = new System.Drawing.Size(150, 40);
            this.btn_dominant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_dominant.Click += new System.EventHandler(this.btn_dominant_Click);
            // 
            // panel_dominant1
            // 
            this.panel_dominant1.Controls.Add(this.lb_selectedDominant);
            this.panel_dominant1.BackgroundImage = global::BraviTra.Properties.Resources.btn_selector_black;
            this.panel_dominant1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_dominant1.Location = new System.Drawing.Point(180, 60);
            this.panel_dominant1.Name = "panel_dominant1";
            this.panel_dominant1.Size = new System.Drawing.Size(160, 40);
            this.panel_dominant1.Click += new System.EventHandler(this.btn_dominant_Click);
            // 
            // lb_selectedDominant
            // 
            this.lb_selectedDominant.BackColor = System.Drawing.Color.Transparent;
            this.lb_selectedDominant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_selectedDominant.ForeColor = System.Drawing.Color.White;
            this.lb_selectedDominant.Name = "lb_selectedDominant";
            this.lb_selectedDominant.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_selectedDominant.Click += new System.EventHandler(this.btn_dominant_Click);
            // 
            // btn_explanationDominant
            // 
            this.btn_explanationDominant.BackColor = System.Drawing.Color.Transparent;
            this.btn_explanationDominant.BackgroundImage = global::BraviTra.Properties.Resources.btn_body_mode_help;
            this.btn_explanationDominant.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_explanationDominant.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_explanationDominant.FlatAppearance.BorderSize = 0;
            this.btn_explanationDominant.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_explanationDominant.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_explanationDominant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_explanationDominant.ForeColor = System.Drawing.Color.White;
            this.btn_explanationDominant.Location = new System.Drawing.Point(350, 68);
            this.btn_explanationDominant.Name = "btn_explanationDominant";
            this.btn_explanationDominant.Size = new System.Drawing.Size(24, 24);
            this.btn_explanationDominant.Click += new System.EventHandler(this.btn_explanationDominant_Click);
            this.btn_explanationDominant.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_explanationDominant.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_default
            // 
            this.btn_default.BackColor = System.Drawing.Color.Transparent;
            this.btn_default.BackgroundImage = global::BraviTra.Properties.Resources.btn_resetdefault;
            this.btn_default.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_default.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_default.FlatAppearance.BorderSize = 0;
            this.btn_default.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_default.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_default.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_default.ForeColor = System.Drawing.Color.White;
            this.btn_default.Location = new System.Drawing.Point(20, 420);
            this.btn_default.Name = "btn_default";
            this.btn_default.Size = new System.Drawing.Size(200, 40);
            this.btn_default.Click += new System.EventHandler(this.btn_resetdefault_Click);
            this.btn_default.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_default.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // panel_language2
            // 
            this.panel_language2.Controls.Add(this.lb_language1);
            this.panel_language2.Controls.Add(this.lb_language2);
            this.panel_language2.Controls.Add(this.lb_language3);
            this.panel_language2.Controls.Add(this.lb_dragger);
            this.panel_language2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.panel_language2.Location = new System.Drawing.Point(180, 60);
            this.panel_language2.Name = "panel_language2";
            this.panel_language2.Size = new System.Drawing.Size(160, 90);
            this.panel_language2.Visible = false;
            // 
            // lb_language1
            // 
            this.lb_language1.BackColor = System.Drawing.Color.Transparent;
            this.lb_language1.ForeColor = System.Drawing.Color.White;
            this.lb_language1.Location = new System.Drawing.Point(0, 0);
            this.lb_language1.Name = "lb_language1";
            this.lb_language1.Size = new System.Drawing.Size(140, 30);
            this.lb_language1.Text = "English";
            this.lb_language1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_language1.Click += new System.EventHandler(this.lb_language_Click);
            this.lb_language1.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_language1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_language2
            // 
            this.lb_language2.BackColor = System.Drawing.Color.Transparent;
            this.lb_language2.ForeColor = System.Drawing.Color.White;
            this.lb_language2.Location = new System.Drawing.Point(0, 30);
            this.lb_language2.Name = "lb_language2";
            this.lb_language2.Size = new System.Drawing.Size(140, 30);
            this.lb_language2.Text = "Español";
            this.lb_language2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_language2.Click += new System.EventHandler(this.lb_language_Click);
            this.lb_language2.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_language2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_language3
            // 
            this.lb_language3.BackColor = System.Drawing.Color.Transparent;
            this.lb_language3.ForeColor = System.Drawing.Color.White;
            this.lb_language3.Location = new System.Drawing.Point(0, 60);
            this.lb_language3.Name = "lb_language3";
            this.lb_language3.Size = new System.Drawing.Size(140, 30);
            this.lb_language3.Text = "日本語";
            this.lb_language3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_language3.Click += new System.EventHandler(this.lb_language_Click);
            this.lb_language3.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_language3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_dragger
            // 
            this.lb_dragger.BackgroundImage = global::BraviTra.Properties.Resources.btn_selectmenu_dragger;
            this.lb_dragger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lb_dragger.Location = new System.Drawing.Point(142, 11);
            this.lb_dragger.Name = "lb_dragger";
            this.lb_dragger.Size = new System.Drawing.Size(16, 16);
            this.lb_dragger.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_dragger_MouseDown);
            this.lb_dragger.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_dragger_MouseMove);
            // 
            // panel_sound2
            // 
            this.panel_sound2.Controls.Add(this.lb_sound_yes);
            this.panel_sound2.Controls.Add(this.lb_sound_no);
            this.panel_sound2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.panel_sound2.Location = new System.Drawing.Point(180, 120);
            this.panel_sound2.Name = "panel_sound2";
            this.panel_sound2.Size = new System.Drawing.Size(160, 60);
            this.panel_sound2.Visible = false;
            // 
            // lb_sound_yes
            // 
            this.lb_sound_yes.BackColor = System.Drawing.Color.Transparent;
            this.lb_sound_yes.ForeColor = System.Drawing.Color.White;
            this.lb_sound_yes.Location = new System.Drawing.Point(0, 0);
            this.lb_sound_yes.Name = "lb_sound_yes";
            this.lb_sound_yes.Size = new System.Drawing.Size(160, 30);
            this.lb_sound_yes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_sound_yes.Click += new System.EventHandler(this.lb_sound_yes_Click);
            this.lb_sound_yes.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_sound_yes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_sound_no
            // 
            this.lb_sound_no.BackColor = System.Drawing.Color.Transparent;
            this.lb_sound_no.ForeColor = System.Drawing.Color.White;
            this.lb_sound_no.Location = new System.Drawing.Point(0, 30);
            this.lb_sound_no.Name = "lb_sound_no";
            this.lb_sound_no.Size = new System.Drawing.Size(160, 30);
            this.lb_sound_no.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_sound_no.Click += new System.EventHandler(this.lb_sound_no_Click);
            this.lb_sound_no.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_sound_no.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // panel_export2
            // 
            this.panel_export2.Controls.Add(this.lb_textureOn);
            this.panel_export2.Controls.Add(this.lb_textureOff);
            this.panel_export2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.panel_export2.Location = new System.Drawing.Point(180, 180);
            this.panel_export2.Name = "panel_export2";
            this.panel_export2.Size = new System.Drawing.Size(160, 60);
            this.panel_export2.Visible = false;
            // 
            // lb_textureOn
            // 
            this.lb_textureOn.BackColor = System.Drawing.Color.Transparent;
            this.lb_textureOn.ForeColor = System.Drawing.Color.White;
            this.lb_textureOn.Location = new System.Drawing.Point(0, 0);
            this.lb_textureOn.Name = "lb_textureOn";
            this.lb_textureOn.Size = new System.Drawing.Size(160, 30);
            this.lb_textureOn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_textureOn.Click += new System.EventHandler(this.lb_textureOn_Click);
            this.lb_textureOn.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_textureOn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_textureOff
            // 
            this.lb_textureOff.BackColor = System.Drawing.Color.Transparent;
            this.lb_textureOff.ForeColor = System.Drawing.Color.White;
            this.lb_textureOff.Location = new System.Drawing.Point(0, 30);
            this.lb_textureOff.Name = "lb_textureOff";
            this.lb_textureOff.Size = new System.Drawing.Size(160, 30);
            this.lb_textureOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_textureOff.Click += new System.EventHandler(this.lb_textureOff_Click);
            this.lb_textureOff.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_textureOff.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // panel_ScanSensitivityMenu
            // 
            this.panel_ScanSensitivityMenu.Controls.Add(this.lb_ScanSensitivity_1);
            this.panel_ScanSensitivityMenu.Controls.Add(this.lb_ScanSensitivity_2);
            this.panel_ScanSensitivityMenu.Controls.Add(this.lb_ScanSensitivity_3);
            this.panel_ScanSensitivityMenu.Controls.Add(this.lb_ScanSensitivity_4);
            this.panel_ScanSensitivityMenu.Controls.Add(this.lb_ScanSensitivity_5);
            this.panel_ScanSensitivityMenu.Controls.Add(this.lb_ScanSensitivity_6);
            this.panel_ScanSensitivityMenu.Controls.Add(this.lb_ScanSensitivity_7);
            this.panel_ScanSensitivityMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.panel_ScanSensitivityMenu.Location = new System.Drawing.Point(180, 240);
            this.panel_ScanSensitivityMenu.Name = "panel_ScanSensitivityMenu";
            this.panel_ScanSensitivityMenu.Size = new System.Drawing.Size(160, 210);
            this.panel_ScanSensitivityMenu.Visible = false;
            // 
            // lb_ScanSensitivity_1
            // 
            this.lb_ScanSensitivity_1.BackColor = System.Drawing.Color.Transparent;
            this.lb_ScanSensitivity_1.ForeColor = System.Drawing.Color.White;
            this.lb_ScanSensitivity_1.Location = new System.Drawing.Point(0, 0);
            this.lb_ScanSensitivity_1.Name = "lb_ScanSensitivity_1";
            this.lb_ScanSensitivity_1.Size = new System.Drawing.Size(160, 30);
            this.lb_ScanSensitivity_1.Text = "1";
            this.lb_ScanSensitivity_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_ScanSensitivity_1.Click += new System.EventHandler(this.lb_ScanSensitivity_Click);
            this.lb_ScanSensitivity_1.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_ScanSensitivity_1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_ScanSensitivity_2
            // 
            this.lb_ScanSensitivity_2.BackColor = System.Drawing.Color.Transparent;
            this.lb_ScanSensitivity_2.ForeColor = System.Drawing.Color.White;
            this.lb_ScanSensitivity_2.Location = new System.Drawing.Point(0, 30);
            this.lb_ScanSensitivity_2.Name = "lb_ScanSensitivity_2";
            this.lb_ScanSensitivity_2.Size = new System.Drawing.Size(160, 30);
            this.lb_ScanSensitivity_2.Text = "2";
            this.lb_ScanSensitivity_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_ScanSensitivity_2.Click += new System.EventHandler(this.lb_ScanSensitivity_Click);
            this.lb_ScanSensitivity_2.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_ScanSensitivity_2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_ScanSensitivity_3
            // 
            this.lb_ScanSensitivity_3.BackColor = System.Drawing.Color.Transparent;
            this.lb_ScanSensitivity_3.ForeColor = System.Drawing.Color.White;
            this.lb_ScanSensitivity_3.Location = new System.Drawing.Point(0, 60);
            this.lb_ScanSensitivity_3.Name = "lb_ScanSensitivity_3";
            this.lb_ScanSensitivity_3.Size = new System.Drawing.Size(160, 30);
            this.lb_ScanSensitivity_3.Text = "3";
            this.lb_ScanSensitivity_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_ScanSensitivity_3.Click += new System.EventHandler(this.lb_ScanSensitivity_Click);
            this.lb_ScanSensitivity_3.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_ScanSensitivity_3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_ScanSensitivity_4
            // 
            this.lb_ScanSensitivity_4.BackColor = System.Drawing.Color.Transparent;
            this.lb_ScanSensitivity_4.ForeColor = System.Drawing.Color.White;
            this.lb_ScanSensitivity_4.Location = new System.Drawing.Point(0, 90);
            this.lb_ScanSensitivity_4.Name = "lb_ScanSensitivity_4";
            this.lb_ScanSensitivity_4.Size = new System.Drawing.Size(160, 30);
            this.lb_ScanSensitivity_4.Text = "4";
            this.lb_ScanSensitivity_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_ScanSensitivity_4.Click += new System.EventHandler(this.lb_ScanSensitivity_Click);
            this.lb_ScanSensitivity_4.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_ScanSensitivity_4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_ScanSensitivity_5
            // 
            this.lb_ScanSensitivity_5.BackColor = System.Drawing.Color.Transparent;
            this.lb_ScanSensitivity_5.ForeColor = System.Drawing.Color.White;
            this.lb_ScanSensitivity_5.Location = new System.Drawing.Point(0, 120);
            this.lb_ScanSensitivity_5.Name = "lb_ScanSensitivity_5";
            this.lb_ScanSensitivity_5.Size = new System.Drawing.Size(160, 30);
            this.lb_ScanSensitivity_5.Text = "5";
            this.lb_ScanSensitivity_5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_ScanSensitivity_5.Click += new System.EventHandler(this.lb_ScanSensitivity_Click);
            this.lb_ScanSensitivity_5.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_ScanSensitivity_5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_ScanSensitivity_6
            // 
            this.lb_ScanSensitivity_6.BackColor = System.Drawing.Color.Transparent;
            this.lb_ScanSensitivity_6.ForeColor = System.Drawing.Color.White;
            this.lb_ScanSensitivity_6.Location = new System.Drawing.Point(0, 150);
            this.lb_ScanSensitivity_6.Name = "lb_ScanSensitivity_6";
            this.lb_ScanSensitivity_6.Size = new System.Drawing.Size(160, 30);
            this.lb_ScanSensitivity_6.Text = "6";
            this.lb_ScanSensitivity_6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_ScanSensitivity_6.Click += new System.EventHandler(this.lb_ScanSensitivity_Click);
            this.lb_ScanSensitivity_6.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_ScanSensitivity_6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_ScanSensitivity_7
            // 
            this.lb_ScanSensitivity_7.BackColor = System.Drawing.Color.Transparent;
            this.lb_ScanSensitivity_7.ForeColor = System.Drawing.Color.White;
            this.lb_ScanSensitivity_7.Location = new System.Drawing.Point(0, 180);
            this.lb_ScanSensitivity_7.Name = "lb_ScanSensitivity_7";
            this.lb_ScanSensitivity_7.Size = new System.Drawing.Size(160, 30);
            this.lb_ScanSensitivity_7.Text = "7";
            this.lb_ScanSensitivity_7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_ScanSensitivity_7.Click += new System.EventHandler(this.lb_ScanSensitivity_Click);
            this.lb_ScanSensitivity_7.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_ScanSensitivity_7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // panel_quality2
            // 
            this.panel_quality2.Controls.Add(this.lb_qualityHigh);
            this.panel_quality2.Controls.Add(this.lb_qualityMedium);
            this.panel_quality2.Controls.Add(this.lb_qualityLow);
            this.panel_quality2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.panel_quality2.Location = new System.Drawing.Point(180, 300);
            this.panel_quality2.Name = "panel_quality2";
            this.panel_quality2.Size = new System.Drawing.Size(160, 90);
            this.panel_quality2.Visible = false;
            // 
            // lb_qualityHigh
            // 
            this.lb_qualityHigh.BackColor = System.Drawing.Color.Transparent;
            this.lb_qualityHigh.ForeColor = System.Drawing.Color.White;
            this.lb_qualityHigh.Location = new System.Drawing.Point(0, 0);
            this.lb_qualityHigh.Name = "lb_qualityHigh";
            this.lb_qualityHigh.Size = new System.Drawing.Size(160, 30);
            this.lb_qualityHigh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_qualityHigh.Click += new System.EventHandler(this.lb_qualityHigh_Click);
            this.lb_qualityHigh.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_qualityHigh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_qualityMedium
            // 
            this.lb_qualityMedium.BackColor = System.Drawing.Color.Transparent;
            this.lb_qualityMedium.ForeColor = System.Drawing.Color.White;
            this.lb_qualityMedium.Location = new System.Drawing.Point(0, 30);
            this.lb_qualityMedium.Name = "lb_qualityMedium";
            this.lb_qualityMedium.Size = new System.Drawing.Size(160, 30);
            this.lb_qualityMedium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_qualityMedium.Click += new System.EventHandler(this.lb_qualityMedium_Click);
            this.lb_qualityMedium.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_qualityMedium.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_qualityLow
            // 
            this.lb_qualityLow.BackColor = System.Drawing.Color.Transparent;
            this.lb_qualityLow.ForeColor = System.Drawing.Color.White;
            this.lb_qualityLow.Location = new System.Drawing.Point(0, 60);
            this.lb_qualityLow.Name = "lb_qualityLow";
            this.lb_qualityLow.Size = new System.Drawing.Size(160, 30);
            this.lb_qualityLow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_qualityLow.Click += new System.EventHandler(this.lb_qualityLow_Click);
            this.lb_qualityLow.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_qualityLow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // panel_dominant2
            // 
            this.panel_dominant2.Controls.Add(this.lb_leftHand);
            this.panel_dominant2.Controls.Add(this.lb_rightHand);
            this.panel_dominant2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.panel_dominant2.Location = new System.Drawing.Point(180, 360);
            this.panel_dominant2.Name = "panel_dominant2";
            this.panel_dominant2.Size = new System.Drawing.Size(160, 60);
            this.panel_dominant2.Visible = false;
            // 
            // lb_leftHand
            // 
            this.lb_leftHand.BackColor = System.Drawing.Color.Transparent;
            this.lb_leftHand.ForeColor = System.Drawing.Color.White;
            this.lb_leftHand.Location = new System.Drawing.Point(0, 0);
            this.lb_leftHand.Name = "lb_leftHand";
            this.lb_leftHand.Size = new System.Drawing.Size(160, 30);
            this.lb_leftHand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_leftHand.Click += new System.EventHandler(this.lb_leftHand_Click);
            this.lb_leftHand.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_leftHand.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // lb_rightHand
            // 
            this.lb_rightHand.BackColor = System.Drawing.Color.Transparent;
            this.lb_rightHand.ForeColor = System.Drawing.Color.White;
            this.lb_rightHand.Location = new System.Drawing.Point(0, 30);
            this.lb_rightHand.Name = "lb_rightHand";
            this.lb_rightHand.Size = new System.Drawing.Size(160, 30);
            this.lb_rightHand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_rightHand.Click += new System.EventHandler(this.lb_rightHand_Click);
            this.lb_rightHand.MouseLeave += new System.EventHandler(this.lb_MouseLeave);
            this.lb_rightHand.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_MouseMove);
            // 
            // panel_userInfo
            // 
            this.panel_userInfo.Controls.Add(this.panel_account);
            this.panel_userInfo.Controls.Add(this.panel_cgpw);
            this.panel_userInfo.Controls.Add(this.panel_logout);
            this.panel_userInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_userInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel_userInfo.Location = new System.Drawing.Point(860, 48);
            this.panel_userInfo.Name = "panel_userInfo";
            this.panel_userInfo.Size = new System.Drawing.Size(200, 120);
            this.panel_userInfo.Visible = false;
            // 
            // panel_account
            // 
            this.panel_account.Controls.Add(this.pBox_account);
            this.panel_account.Controls.Add(this.lb_user);
            this.panel_account.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_account.Location = new System.Drawing.Point(0, 0);
            this.panel_account.Name = "panel_account";
            this.panel_account.Size = new System.Drawing.Size(200, 40);
            // 
            // pBox_account
            // 
            this.pBox_account.BackColor = System.Drawing.Color.Transparent;
            this.pBox_account.Image = global::BraviTra.Properties.Resources.ic_edit_account;
            this.pBox_account.Location = new System.Drawing.Point(8, 8);
            this.pBox_account.Name = "pBox_account";
            this.pBox_account.Size = new System.Drawing.Size(24, 24);
            this.pBox_account.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pBox_account.TabStop = false;
            this.pBox_account.Click += new System.EventHandler(this.lb_user_Click);
            this.pBox_account.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.pBox_account.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // lb_user
            // 
            this.lb_user.BackColor = System.Drawing.Color.Transparent;
            this.lb_user.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_user.ForeColor = System.Drawing.Color.White;
            this.lb_user.Location = new System.Drawing.Point(40, 0);
            this.lb_user.Name = "lb_user";
            this.lb_user.Size = new System.Drawing.Size(160, 40);
            this.lb_user.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_user.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_user.Click += new System.EventHandler(this.lb_user_Click);
            this.lb_user.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.lb_user.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // panel_cgpw
            // 
            this.panel_cgpw.Controls.Add(this.pBox_cgpw);
            this.panel_cgpw.Controls.Add(this.lb_chpw);
            this.panel_cgpw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_cgpw.Location = new System.Drawing.Point(0, 40);
            this.panel_cgpw.Name = "panel_cgpw";
            this.panel_cgpw.Size = new System.Drawing.Size(200, 40);
            // 
            // pBox_cgpw
            // 
            this.pBox_cgpw.BackColor = System.Drawing.Color.Transparent;
            this.pBox_cgpw.Image = global::BraviTra.Properties.Resources.ic_chang_pw;
            this.pBox_cgpw.Location = new System.Drawing.Point(8, 8);
            this.pBox_cgpw.Name = "pBox_cgpw";
            this.pBox_cgpw.Size = new System.Drawing.Size(24, 24);
            this.pBox_cgpw.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pBox_cgpw.TabStop = false;
            this.pBox_cgpw.Click += new System.EventHandler(this.lb_chpw_Click);
            this.pBox_cgpw.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.pBox_cgpw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // lb_chpw
            // 
            this.lb_chpw.BackColor = System.Drawing.Color.Transparent;
            this.lb_chpw.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_chpw.ForeColor = System.Drawing.Color.White;
            this.lb_chpw.Location = new System.Drawing.Point(40, 0);
            this.lb_chpw.Name = "lb_chpw";
            this.lb_chpw.Size = new System.Drawing.Size(160, 40);
            this.lb_chpw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_chpw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_chpw.Click += new System.EventHandler(this.lb_chpw_Click);
            this.lb_chpw.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.lb_chpw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // panel_logout
            // 
            this.panel_logout.Controls.Add(this.pbox_logout);
            this.panel_logout.Controls.Add(this.lb_logout);
            this.panel_logout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_logout.Location = new System.Drawing.Point(0, 80);
            this.panel_logout.Name = "panel_logout";
            this.panel_logout.Size = new System.Drawing.Size(200, 40);
            // 
            // pbox_logout
            // 
            this.pbox_logout.BackColor = System.Drawing.Color.Transparent;
            this.pbox_logout.Image = global::BraviTra.Properties.Resources.ic_log_out;
            this.pbox_logout.Location = new System.Drawing.Point(8, 8);
            this.pbox_logout.Name = "pbox_logout";
            this.pbox_logout.Size = new System.Drawing.Size(24, 24);
            this.pbox_logout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbox_logout.TabStop = false;
            this.pbox_logout.Click += new System.EventHandler(this.lb_logout_Click);
            this.pbox_logout.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.pbox_logout.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // lb_logout
            // 
            this.lb_logout.BackColor = System.Drawing.Color.Transparent;
            this.lb_logout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_logout.ForeColor = System.Drawing.Color.White;
            this.lb_logout.Location = new System.Drawing.Point(40, 0);
            this.lb_logout.Name = "lb_logout";
            this.lb_logout.Size = new System.Drawing.Size(160, 40);
            this.lb_logout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_logout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_logout.Click += new System.EventHandler(this.lb_logout_Click);
            this.lb_logout.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.lb_logout.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // list_status
            // 
            this.list_status.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.list_status.ImageSize = new System.Drawing.Size(24, 24);
            this.list_status.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolTip_head
            // 
            this.toolTip_head.OwnerDraw = true;
            this.toolTip_head.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip_head_Draw);
            this.toolTip_head.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_head_Popup);
            // 
            // toolTip_obj
            // 
            this.toolTip_obj.OwnerDraw = true;
            this.toolTip_obj.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip_obj_Draw);
            this.toolTip_obj.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_obj_Popup);
            // 
            // toolTip_body
            // 
            this.toolTip_body.OwnerDraw = true;
            this.toolTip_body.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip_body_Draw);
            this.toolTip_body.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_body_Popup);
            // 
            // toolTip_mask
            // 
            this.toolTip_mask.OwnerDraw = true;
            this.toolTip_mask.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip_mask_Draw);
            this.toolTip_mask.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_mask_Popup);
            // 
            // timer_scan
            // 
            this.timer_scan.Interval = 1000;
            this.timer_scan.Tick += new System.EventHandler(this.Timer_Scan_Tick);
            // 
            // timer_Timeout
            // 
            this.timer_Timeout.Interval = 10000;
            // 
            // Form_Scan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.panel_userInfo);
            this.Controls.Add(this.panel_setting);
            this.Controls.Add(this.panel_process);
            this.Controls.Add(this.panel_btnStart);
            this.Controls.Add(this.panel_scan);
            this.Controls.Add(this.panel_select);
            this.Controls.Add(this.panel_Title);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_Scan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BraviTra";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Scan_FormClosed);
            this.Shown += new System.EventHandler(this.Form_Scan_Shown);
            this.SizeChanged += new System.EventHandler(this.Form_Scan_SizeChanged);
            this.Resize += new System.EventHandler(this.Form_Scan_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pBox_preview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_account)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_cgpw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_logout)).EndInit();
            this.panel_Title.ResumeLayout(false);
            this.panel_select.ResumeLayout(false);
            this.panel_importBtn.ResumeLayout(false);
            this.panel_scan.ResumeLayout(false);
            this.pBox_preview.ResumeLayout(false);
            this.panel_retryDialog.ResumeLayout(false);
            this.panel_error.ResumeLayout(false);
            this.panel_btnStart.ResumeLayout(false);
            this.panel_process.ResumeLayout(false);
            this.panel_retryBtn.ResumeLayout(false);
            this.panel_stopBtn.ResumeLayout(false);
            this.panel_setting.ResumeLayout(false);
            this.panel_language1.ResumeLayout(false);
            this.panel_sound1.ResumeLayout(false);
            this.panel_export1.ResumeLayout(false);
            this.panel_ScanSensitivity.ResumeLayout(false);
            this.panel_bodySetting.ResumeLayout(false);
            this.panel_quality1.ResumeLayout(false);
            this.panel_dominant1.ResumeLayout(false);
            this.panel_language2.ResumeLayout(false);
            this.panel_sound2.ResumeLayout(false);
            this.panel_export2.ResumeLayout(false);
            this.panel_ScanSensitivityMenu.ResumeLayout(false);
            this.panel_quality2.ResumeLayout(false);
            this.panel_dominant2.ResumeLayout(false);
            this.panel_userInfo.ResumeLayout(false);
            this.panel_account.ResumeLayout(false);
            this.panel_cgpw.ResumeLayout(false);
            this.panel_logout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Title;
        private System.Windows.Forms.Label lb_PELVILIAIcon;
        private System.Windows.Forms.Label lb_status;
        private System.Windows.Forms.Label lb_preview;
        private System.Windows.Forms.Label lb_scan;
        private System.Windows.Forms.Label lb_process;
        private System.Windows.Forms.Button btn_user;
        private System.Windows.Forms.Button btn_help;
        private System.Windows.Forms.Button btn_setting;
        private System.Windows.Forms.Button btn_min;
        private System.Windows.Forms.Button btn_max;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Panel panel_select;
        private System.Windows.Forms.Button btn_head;
        private System.Windows.Forms.Label lb_head;
        private System.Windows.Forms.Button btn_obj;
        private System.Windows.Forms.Label lb_obj;
        private System.Windows.Forms.Button btn_body;
        private System.Windows.Forms.Label lb_body;
        private System.Windows.Forms.Button btn_mask;
        private System.Windows.Forms.Label lb_mask;
        private System.Windows.Forms.Panel panel_importBtn;
        private System.Windows.Forms.Button btn_import;
        private System.Windows.Forms.Button btn_ScanTip;
        private System.Windows.Forms.Panel panel_scan;
        private System.Windows.Forms.PictureBox pBox_preview;
        private System.Windows.Forms.Button btn_alert;
        private System.Windows.Forms.Label lb_MaskAlert;
        private System.Windows.Forms.Panel panel_retryDialog;
        private System.Windows.Forms.Button btn_retryYes;
        private System.Windows.Forms.Button btn_retryNo;
        private System.Windows.Forms.Panel panel_error;
        private System.Windows.Forms.Label lb_error_title;
        private System.Windows.Forms.Label lb_error;
        private System.Windows.Forms.Label lb_error_code;
        private System.Windows.Forms.Panel panel_btnStart;
        private System.Windows.Forms.Button btn_start;
        private System.Windows.Forms.Panel panel_process;
        private System.Windows.Forms.Panel panel_retryBtn;
        private System.Windows.Forms.Button btn_retry;
        private System.Windows.Forms.Panel panel_stopBtn;
        private System.Windows.Forms.Button btn_stop;
        private System.Windows.Forms.Panel panel_setting;
        private System.Windows.Forms.Button btn_language;
        private System.Windows.Forms.Panel panel_language1;
        private System.Windows.Forms.Label lb_selectedLanguage;
        private System.Windows.Forms.Button btn_sound;
        private System.Windows.Forms.Panel panel_sound1;
        private System.Windows.Forms.Label lb_selectedSound;
        private System.Windows.Forms.Button btn_export;
        private System.Windows.Forms.Panel panel_export1;
        private System.Windows.Forms.Label lb_selectedFormat;
        private System.Windows.Forms.Button btn_explanationExport;
        private System.Windows.Forms.Button btn_ScanSensitivity;
        private System.Windows.Forms.Panel panel_ScanSensitivity;
        private System.Windows.Forms.Label lb_selectedScanSensitivity;
        private System.Windows.Forms.Button btn_explanationSensitivity;
        private System.Windows.Forms.Panel panel_bodySetting;
        private System.Windows.Forms.Button btn_quality;
        private System.Windows.Forms.Panel panel_quality1;
        private System.Windows.Forms.Label lb_selectedQuality;
        private System.Windows.Forms.Button btn_explanationQuality;
        private System.Windows.Forms.Button btn_dominant;
        private System.Windows.Forms.Panel panel_dominant1;
        private System.Windows.Forms.Label lb_selectedDominant;
        private System.Windows.Forms.Button btn_explanationDominant;
        private System.Windows.Forms.Button btn_default;
        private System.Windows.Forms.Panel panel_language2;
        private System.Windows.Forms.Label lb_language1;
        private System.Windows.Forms.Label lb_language2;
        private System.Windows.Forms.Label lb_language3;
        private System.Windows.Forms.Label lb_dragger;
        private System.Windows.Forms.Panel panel_sound2;
        private System.Windows.Forms.Label lb_sound_yes;
        private System.Windows.Forms.Label lb_sound_no;
        private System.Windows.Forms.Panel panel_export2;
        private System.Windows.Forms.Label lb_textureOn;
        private System.Windows.Forms.Label lb_textureOff;
        private System.Windows.Forms.Panel panel_ScanSensitivityMenu;
        private System.Windows.Forms.Label lb_ScanSensitivity_1;
        private System.Windows.Forms.Label lb_ScanSensitivity_2;
        private System.Windows.Forms.Label lb_ScanSensitivity_3;
        private System.Windows.Forms.Label lb_ScanSensitivity_4;
        private System.Windows.Forms.Label lb_ScanSensitivity_5;
        private System.Windows.Forms.Label lb_ScanSensitivity_6;
        private System.Windows.Forms.Label lb_ScanSensitivity_7;
        private System.Windows.Forms.Panel panel_quality2;
        private System.Windows.Forms.Label lb_qualityHigh;
        private System.Windows.Forms.Label lb_qualityMedium;
        private System.Windows.Forms.Label lb_qualityLow;
        private System.Windows.Forms.Panel panel_dominant2;
        private System.Windows.Forms.Label lb_leftHand;
        private System.Windows.Forms.Label lb_rightHand;
        private System.Windows.Forms.Panel panel_userInfo;
        private System.Windows.Forms.Panel panel_account;
        private System.Windows.Forms.PictureBox pBox_account;
        private System.Windows.Forms.Label lb_user;
        private System.Windows.Forms.Panel panel_cgpw;
        private System.Windows.Forms.PictureBox pBox_cgpw;
        private System.Windows.Forms.Label lb_chpw;
        private System.Windows.Forms.Panel panel_logout;
        private System.Windows.Forms.PictureBox pbox_logout;
        private System.Windows.Forms.Label lb_logout;
        private System.Windows.Forms.ImageList list_status;
        private System.Windows.Forms.ToolTip toolTip_head;
        private System.Windows.Forms.ToolTip toolTip_obj;
        private System.Windows.Forms.ToolTip toolTip_body;
        private System.Windows.Forms.ToolTip toolTip_mask;
        private System.Windows.Forms.Timer timer_scan;
        private System.Windows.Forms.Timer timer_Timeout;
    }
}
