namespace BraviTra
{
    partial class Form_GL
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_tool = new System.Windows.Forms.Panel();
            this.btn_back = new System.Windows.Forms.Button();
            this.btn_view_reset = new System.Windows.Forms.Button();
            this.btn_color = new System.Windows.Forms.Button();
            this.btn_slice = new System.Windows.Forms.Button();
            this.btn_measure = new System.Windows.Forms.Button();
            this.btn_info = new System.Windows.Forms.Button();
            this.lb_texture = new System.Windows.Forms.Label();
            this.btn_save = new System.Windows.Forms.Button();
            this.panel_slice = new System.Windows.Forms.Panel();
            this.lb_SliceTitle = new System.Windows.Forms.Label();
            this.lb_selectMode = new System.Windows.Forms.Label();
            this.rb_rectangle = new System.Windows.Forms.RadioButton();
            this.rb_line = new System.Windows.Forms.RadioButton();
            this.btn_invert = new System.Windows.Forms.Button();
            this.btn_remove = new System.Windows.Forms.Button();
            this.btn_undo = new System.Windows.Forms.Button();
            this.btn_redo = new System.Windows.Forms.Button();
            this.btn_quitSlice = new System.Windows.Forms.Button();
            this.panel_measure = new System.Windows.Forms.Panel();
            this.btn_MeasureLength = new System.Windows.Forms.Button();
            this.btn_MeasurePerimeter = new System.Windows.Forms.Button();
            this.btn_MarkerAdd = new System.Windows.Forms.Button();
            this.btn_MarkerDelete = new System.Windows.Forms.Button();
            this.btn_MarkerRemove = new System.Windows.Forms.Button();
            this.lb_measureValue = new System.Windows.Forms.Label();
            this.panel_info = new System.Windows.Forms.Panel();
            this.lb_information = new System.Windows.Forms.Label();
            this.lb_createTime = new System.Windows.Forms.Label();
            this.lb_elapsedTime = new System.Windows.Forms.Label();
            this.lb_faces = new System.Windows.Forms.Label();
            this.lb_vertices = new System.Windows.Forms.Label();
            this.lb_length = new System.Windows.Forms.Label();
            this.lb_width = new System.Windows.Forms.Label();
            this.lb_height = new System.Windows.Forms.Label();
            this.lb_fileSize = new System.Windows.Forms.Label();
            this.panel_warning = new System.Windows.Forms.Panel();
            this.lb_warning = new System.Windows.Forms.Label();
            this.cb_dontShow = new System.Windows.Forms.CheckBox();
            this.btn_warningOk = new System.Windows.Forms.Button();
            this.glControl = new OpenTK.GLControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel_tool.SuspendLayout();
            this.panel_slice.SuspendLayout();
            this.panel_measure.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_warning.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_tool
            // 
            this.panel_tool.Controls.Add(this.btn_back);
            this.panel_tool.Controls.Add(this.btn_view_reset);
            this.panel_tool.Controls.Add(this.btn_color);
            this.panel_tool.Controls.Add(this.btn_slice);
            this.panel_tool.Controls.Add(this.btn_measure);
            this.panel_tool.Controls.Add(this.btn_info);
            this.panel_tool.Controls.Add(this.lb_texture);
            this.panel_tool.Controls.Add(this.btn_save);
            this.panel_tool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel_tool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.panel_tool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_tool.Location = new System.Drawing.Point(0, 0);
            this.panel_tool.Name = "panel_tool";
            this.panel_tool.Size = new System.Drawing.Size(1280, 48);
            // 
            // btn_back
            // 
            this.btn_back.BackgroundImage = global::BraviTra.Properties.Resources.btn_goback_s;
            this.btn_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_back.ForeColor = System.Drawing.Color.White;
            this.btn_back.Location = new System.Drawing.Point(8, 8);
            this.btn_back.Name = "btn_back";
            this.btn_back.Size = new System.Drawing.Size(32, 32);
            this.btn_back.Click += new System.EventHandler(this.btn_back_Click);
            // 
            // btn_view_reset
            // 
            this.btn_view_reset.BackgroundImage = global::BraviTra.Properties.Resources.btn_view_reset;
            this.btn_view_reset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_view_reset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_view_reset.ForeColor = System.Drawing.Color.White;
            this.btn_view_reset.Location = new System.Drawing.Point(48, 8);
            this.btn_view_reset.Name = "btn_view_reset";
            this.btn_view_reset.Size = new System.Drawing.Size(32, 32);
            this.btn_view_reset.Click += new System.EventHandler(this.btn_view_reset_Click);
            // 
            // btn_color
            // 
            this.btn_color.BackgroundImage = global::BraviTra.Properties.Resources.btn_color;
            this.btn_color.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_color.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_color.ForeColor = System.Drawing.Color.White;
            this.btn_color.Location = new System.Drawing.Point(88, 8);
            this.btn_color.Name = "btn_color";
            this.btn_color.Size = new System.Drawing.Size(32, 32);
            this.btn_color.Click += new System.EventHandler(this.btn_color_Click);
            // 
            // btn_slice
            // 
            this.btn_slice.BackgroundImage = global::BraviTra.Properties.Resources.btn_slice;
            this.btn_slice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_slice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_slice.ForeColor = System.Drawing.Color.White;
            this.btn_slice.Location = new System.Drawing.Point(128, 8);
            this.btn_slice.Name = "btn_slice";
            this.btn_slice.Size = new System.Drawing.Size(32, 32);
            this.btn_slice.Click += new System.EventHandler(this.btn_slice_Click);
            // 
            // btn_measure
            // 
            this.btn_measure.BackgroundImage = global::BraviTra.Properties.Resources.btn_measure_mode;
            this.btn_measure.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_measure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_measure.ForeColor = System.Drawing.Color.White;
            this.btn_measure.Location = new System.Drawing.Point(168, 8);
            this.btn_measure.Name = "btn_measure";
            this.btn_measure.Size = new System.Drawing.Size(32, 32);
            this.btn_measure.Click += new System.EventHandler(this.btn_measure_Click);
            // 
            // btn_info
            // 
            this.btn_info.BackgroundImage = global::BraviTra.Properties.Resources.btn_objectinfo_aquare;
            this.btn_info.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_info.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_info.ForeColor = System.Drawing.Color.White;
            this.btn_info.Location = new System.Drawing.Point(208, 8);
            this.btn_info.Name = "btn_info";
            this.btn_info.Size = new System.Drawing.Size(32, 32);
            this.btn_info.Click += new System.EventHandler(this.btn_info_Click);
            // 
            // lb_texture
            // 
            this.lb_texture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_texture.ForeColor = System.Drawing.Color.White;
            this.lb_texture.Location = new System.Drawing.Point(920, 14);
            this.lb_texture.Name = "lb_texture";
            this.lb_texture.Size = new System.Drawing.Size(180, 20);
            this.lb_texture.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_save
            // 
            this.btn_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_save.BackgroundImage = global::BraviTra.Properties.Resources.btn_save_long;
            this.btn_save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.Location = new System.Drawing.Point(1110, 8);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(160, 32);
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // panel_slice
            // 
            this.panel_slice.Controls.Add(this.lb_SliceTitle);
            this.panel_slice.Controls.Add(this.lb_selectMode);
            this.panel_slice.Controls.Add(this.rb_rectangle);
            this.panel_slice.Controls.Add(this.rb_line);
            this.panel_slice.Controls.Add(this.btn_invert);
            this.panel_slice.Controls.Add(this.btn_remove);
            this.panel_slice.Controls.Add(this.btn_undo);
            this.panel_slice.Controls.Add(this.btn_redo);
            this.panel_slice.Controls.Add(this.btn_quitSlice);
            this.panel_slice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_slice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel_slice.Location = new System.Drawing.Point(1070, 56);
            this.panel_slice.Name = "panel_slice";
            this.panel_slice.Size = new System.Drawing.Size(200, 280);
            this.panel_slice.Visible = false;
            // 
            // lb_SliceTitle
            // 
            this.lb_SliceTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_SliceTitle.ForeColor = System.Drawing.Color.White;
            this.lb_SliceTitle.Location = new System.Drawing.Point(10, 10);
            this.lb_SliceTitle.Name = "lb_SliceTitle";
            this.lb_SliceTitle.Size = new System.Drawing.Size(180, 24);
            // 
            // lb_selectMode
            // 
            this.lb_selectMode.ForeColor = System.Drawing.Color.White;
            this.lb_selectMode.Location = new System.Drawing.Point(10, 45);
            this.lb_selectMode.Name = "lb_selectMode";
            this.lb_selectMode.Size = new System.Drawing.Size(180, 24);
            // 
            // rb_rectangle
            // 
            this.rb_rectangle.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_rectangle.BackgroundImage = global::BraviTra.Properties.Resources.ic_select_area;
            this.rb_rectangle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rb_rectangle.Checked = true;
            this.rb_rectangle.Location = new System.Drawing.Point(10, 75);
            this.rb_rectangle.Name = "rb_rectangle";
            this.rb_rectangle.Size = new System.Drawing.Size(40, 40);
            this.rb_rectangle.CheckedChanged += new System.EventHandler(this.rb_rectangle_CheckedChanged);
            // 
            // rb_line
            // 
            this.rb_line.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_line.BackgroundImage = global::BraviTra.Properties.Resources.ic_line;
            this.rb_line.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rb_line.Location = new System.Drawing.Point(60, 75);
            this.rb_line.Name = "rb_line";
            this.rb_line.Size = new System.Drawing.Size(40, 40);
            // 
            // btn_invert
            // 
            this.btn_invert.BackgroundImage = global::BraviTra.Properties.Resources.btn_slice_invert_selection;
            this.btn_invert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_invert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_invert.ForeColor = System.Drawing.Color.White;
            this.btn_invert.Location = new System.Drawing.Point(10, 130);
            this.btn_invert.Name = "btn_invert";
            this.btn_invert.Size = new System.Drawing.Size(40, 40);
            this.btn_invert.Click += new System.EventHandler(this.btn_invert_Click);
            // 
            // btn_remove
            // 
            this.btn_remove.BackgroundImage = global::BraviTra.Properties.Resources.btn_slice_confirm_delete;
            this.btn_remove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_remove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_remove.ForeColor = System.Drawing.Color.White;
            this.btn_remove.Location = new System.Drawing.Point(60, 130);
            this.btn_remove.Name = "btn_remove";
            this.btn_remove.Size = new System.Drawing.Size(40, 40);
            this.btn_remove.Click += new System.EventHandler(this.btn_remove_Click);
            // 
            // btn_undo
            // 
            this.btn_undo.BackgroundImage = global::BraviTra.Properties.Resources.btn_slice_undo;
            this.btn_undo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_undo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_undo.ForeColor = System.Drawing.Color.White;
            this.btn_undo.Location = new System.Drawing.Point(10, 180);
            this.btn_undo.Name = "btn_undo";
            this.btn_undo.Size = new System.Drawing.Size(40, 40);
            this.btn_undo.Click += new System.EventHandler(this.btn_undo_Click);
            // 
            // btn_redo
            // 
            this.btn_redo.BackgroundImage = global::BraviTra.Properties.Resources.btn_slice_redo;
            this.btn_redo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_redo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_redo.ForeColor = System.Drawing.Color.White;
            this.btn_redo.Location = new System.Drawing.Point(60, 180);
            this.btn_redo.Name = "btn_redo";
            this.btn_redo.Size = new System.Drawing.Size(40, 40);
            this.btn_redo.Click += new System.EventHandler(this.btn_redo_Click);
            // 
            // btn_quitSlice
            // 
            this.btn_quitSlice.BackgroundImage = global::BraviTra.Properties.Resources.btn_quit_slice_mode;
            this.btn_quitSlice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_quitSlice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_quitSlice.ForeColor = System.Drawing.Color.White;
            this.btn_quitSlice.Location = new System.Drawing.Point(10, 230);
            this.btn_quitSlice.Name = "btn_quitSlice";
            this.btn_quitSlice.Size = new System.Drawing.Size(40, 40);
            this.btn_quitSlice.Click += new System.EventHandler(this.btn_quitSlice_Click);
            // 
            // panel_measure
            // 
            this.panel_measure.Controls.Add(this.btn_MeasureLength);
            this.panel_measure.Controls.Add(this.btn_MeasurePerimeter);
            this.panel_measure.Controls.Add(this.btn_MarkerAdd);
            this.panel_measure.Controls.Add(this.btn_MarkerDelete);
            this.panel_measure.Controls.Add(this.btn_MarkerRemove);
            this.panel_measure.Controls.Add(this.lb_measureValue);
            this.panel_measure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_measure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel_measure.Location = new System.Drawing.Point(1070, 56);
            this.panel_measure.Name = "panel_measure";
            this.panel_measure.Size = new System.Drawing.Size(200, 180);
            this.panel_measure.Visible = false;
            // 
            // btn_MeasureLength
            // 
            this.btn_MeasureLength.BackgroundImage = global::BraviTra.Properties.Resources.btn_measure_mode_length;
            this.btn_MeasureLength.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_MeasureLength.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_MeasureLength.ForeColor = System.Drawing.Color.White;
            this.btn_MeasureLength.Location = new System.Drawing.Point(10, 10);
            this.btn_MeasureLength.Name = "btn_MeasureLength";
            this.btn_MeasureLength.Size = new System.Drawing.Size(40, 40);
            this.btn_MeasureLength.Click += new System.EventHandler(this.btn_MeasureLength_Click);
            // 
            // btn_MeasurePerimeter
            // 
            this.btn_MeasurePerimeter.BackgroundImage = global::BraviTra.Properties.Resources.btn_measure_mode_perimeter;
            this.btn_MeasurePerimeter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_MeasurePerimeter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_MeasurePerimeter.ForeColor = System.Drawing.Color.White;
            this.btn_MeasurePerimeter.Location = new System.Drawing.Point(60, 10);
            this.btn_MeasurePerimeter.Name = "btn_MeasurePerimeter";
            this.btn_MeasurePerimeter.Size = new System.Drawing.Size(40, 40);
            this.btn_MeasurePerimeter.Click += new System.EventHandler(this.btn_MeasurePerimeter_Click);
            // 
            // btn_MarkerAdd
            // 
            this.btn_MarkerAdd.BackgroundImage = global::BraviTra.Properties.Resources.btn_measure_tool_select;
            this.btn_MarkerAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_MarkerAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_MarkerAdd.ForeColor = System.Drawing.Color.White;
            this.btn_MarkerAdd.Location = new System.Drawing.Point(10, 60);
            this.btn_MarkerAdd.Name = "btn_MarkerAdd";
            this.btn_MarkerAdd.Size = new System.Drawing.Size(40, 40);
            this.btn_MarkerAdd.Click += new System.EventHandler(this.btn_MarkerAdd_Click);
            // 
            // btn_MarkerDelete
            // 
            this.btn_MarkerDelete.BackgroundImage = global::BraviTra.Properties.Resources.btn_measure_tool_delete_anchor;
            this.btn_MarkerDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_MarkerDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_MarkerDelete.ForeColor = System.Drawing.Color.White;
            this.btn_MarkerDelete.Location = new System.Drawing.Point(60, 60);
            this.btn_MarkerDelete.Name = "btn_MarkerDelete";
            this.btn_MarkerDelete.Size = new System.Drawing.Size(40, 40);
            this.btn_MarkerDelete.Click += new System.EventHandler(this.btn_MarkerDelete_Click);
            // 
            // btn_MarkerRemove
            // 
            this.btn_MarkerRemove.BackgroundImage = global::BraviTra.Properties.Resources.btn_measure_tool_clear_anchor;
            this.btn_MarkerRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_MarkerRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_MarkerRemove.ForeColor = System.Drawing.Color.White;
            this.btn_MarkerRemove.Location = new System.Drawing.Point(110, 60);
            this.btn_MarkerRemove.Name = "btn_MarkerRemove";
            this.btn_MarkerRemove.Size = new System.Drawing.Size(40, 40);
            this.btn_MarkerRemove.Click += new System.EventHandler(this.btn_MarkerRemove_Click);
            // 
            // lb_measureValue
            // 
            this.lb_measureValue.ForeColor = System.Drawing.Color.White;
            this.lb_measureValue.Location = new System.Drawing.Point(10, 115);
            this.lb_measureValue.Name = "lb_measureValue";
            this.lb_measureValue.Size = new System.Drawing.Size(180, 50);
            // 
            // panel_info
            // 
            this.panel_info.Controls.Add(this.lb_information);
            this.panel_info.Controls.Add(this.lb_createTime);
            this.panel_info.Controls.Add(this.lb_elapsedTime);
            this.panel_info.Controls.Add(this.lb_faces);
            this.panel_info.Controls.Add(this.lb_vertices);
            this.panel_info.Controls.Add(this.lb_length);
            this.panel_info.Controls.Add(this.lb_width);
            this.panel_info.Controls.Add(this.lb_height);
            this.panel_info.Controls.Add(this.lb_fileSize);
            this.panel_info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel_info.Location = new System.Drawing.Point(10, 56);
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new System.Drawing.Size(260, 250);
            this.panel_info.Visible = false;
            // 
            // lb_information
            // 
            this.lb_information.ForeColor = System.Drawing.Color.White;
            this.lb_information.Location = new System.Drawing.Point(10, 8);
            this.lb_information.Name = "lb_information";
            this.lb_information.Size = new System.Drawing.Size(240, 24);
            // 
            // lb_createTime
            // 
            this.lb_createTime.ForeColor = System.Drawing.Color.White;
            this.lb_createTime.Location = new System.Drawing.Point(10, 34);
            this.lb_createTime.Name = "lb_createTime";
            this.lb_createTime.Size = new System.Drawing.Size(240, 24);
            // 
            // lb_elapsedTime
            // 
            this.lb_elapsedTime.ForeColor = System.Drawing.Color.White;
            this.lb_elapsedTime.Location = new System.Drawing.Point(10, 60);
            this.lb_elapsedTime.Name = "lb_elapsedTime";
            this.lb_elapsedTime.Size = new System.Drawing.Size(240, 24);
            // 
            // lb_faces
            // 
            this.lb_faces.ForeColor = System.Drawing.Color.White;
            this.lb_faces.Location = new System.Drawing.Point(10, 86);
            this.lb_faces.Name = "lb_faces";
            this.lb_faces.Size = new System.Drawing.Size(240, 24);
            // 
            // lb_vertices
            // 
            this.lb_vertices.ForeColor = System.Drawing.Color.White;
            this.lb_vertices.Location = new System.Drawing.Point(10, 112);
            this.lb_vertices.Name = "lb_vertices";
            this.lb_vertices.Size = new System.Drawing.Size(240, 24);
            // 
            // lb_length
            // 
            this.lb_length.ForeColor = System.Drawing.Color.White;
            this.lb_length.Location = new System.Drawing.Point(10, 138);
            this.lb_length.Name = "lb_length";
            this.lb_length.Size = new System.Drawing.Size(240, 24);
            // 
            // lb_width
            // 
            this.lb_width.ForeColor = System.Drawing.Color.White;
            this.lb_width.Location = new System.Drawing.Point(10, 164);
            this.lb_width.Name = "lb_width";
            this.lb_width.Size = new System.Drawing.Size(240, 24);
            // 
            // lb_height
            // 
            this.lb_height.ForeColor = System.Drawing.Color.White;
            this.lb_height.Location = new System.Drawing.Point(10, 190);
            this.lb_height.Name = "lb_height";
            this.lb_height.Size = new System.Drawing.Size(240, 24);
            // 
            // lb_fileSize
            // 
            this.lb_fileSize.ForeColor = System.Drawing.Color.White;
            this.lb_fileSize.Location = new System.Drawing.Point(10, 216);
            this.lb_fileSize.Name = "lb_fileSize";
            this.lb_fileSize.Size = new System.Drawing.Size(240, 24);
            // 
            // panel_warning
            // 
            this.panel_warning.Controls.Add(this.lb_warning);
            this.panel_warning.Controls.Add(this.cb_dontShow);
            this.panel_warning.Controls.Add(this.btn_warningOk);
            this.panel_warning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel_warning.Location = new System.Drawing.Point(440, 300);
            this.panel_warning.Name = "panel_warning";
            this.panel_warning.Size = new System.Drawing.Size(400, 160);
            this.panel_warning.Visible = false;
            // 
            // lb_warning
            // 
            this.lb_warning.ForeColor = System.Drawing.Color.White;
            this.lb_warning.Location = new System.Drawing.Point(10, 10);
            this.lb_warning.Name = "lb_warning";
            this.lb_warning.Size = new System.Drawing.Size(380, 80);
            // 
            // cb_dontShow
            // 
            this.cb_dontShow.ForeColor = System.Drawing.Color.White;
            this.cb_dontShow.Location = new System.Drawing.Point(10, 95);
            this.cb_dontShow.Name = "cb_dontShow";
            this.cb_dontShow.Size = new System.Drawing.Size(270, 24);
            // 
            // btn_warningOk
            // 
            this.btn_warningOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_warningOk.ForeColor = System.Drawing.Color.White;
            this.btn_warningOk.Location = new System.Drawing.Point(290, 120);
            this.btn_warningOk.Name = "btn_warningOk";
            this.btn_warningOk.Size = new System.Drawing.Size(100, 30);
            this.btn_warningOk.Click += new System.EventHandler(this.btn_warningOk_Click);
            // 
            // glControl
            // 
            this.glControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl.Location = new System.Drawing.Point(0, 48);
            this.glControl.Name = "glControl";
            this.glControl.Size = new System.Drawing.Size(1280, 712);
            this.glControl.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl_Paint);
            this.glControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseDown);
            this.glControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseMove);
            this.glControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseUp);
            this.glControl.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseWheel);
            this.glControl.Resize += new System.EventHandler(this.glControl_Resize);
            // 
            // Form_GL
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.panel_slice);
            this.Controls.Add(this.panel_measure);
            this.Controls.Add(this.panel_info);
            this.Controls.Add(this.panel_warning);
            this.Controls.Add(this.glControl);
            this.Controls.Add(this.panel_tool);
            this.Name = "Form_GL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BraviTra";
            this.Load += new System.EventHandler(this.Form_GL_Load);
            this.panel_tool.ResumeLayout(false);
            this.panel_slice.ResumeLayout(false);
            this.panel_measure.ResumeLayout(false);
            this.panel_info.ResumeLayout(false);
            this.panel_warning.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel panel_tool;
        private System.Windows.Forms.Button btn_back;
        private System.Windows.Forms.Button btn_view_reset;
        private System.Windows.Forms.Button btn_color;
        private System.Windows.Forms.Button btn_slice;
        private System.Windows.Forms.Button btn_measure;
        private System.Windows.Forms.Button btn_info;
        private System.Windows.Forms.Label lb_texture;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Panel panel_slice;
        private System.Windows.Forms.Label lb_SliceTitle;
        private System.Windows.Forms.Label lb_selectMode;
        private System.Windows.Forms.RadioButton rb_rectangle;
        private System.Windows.Forms.RadioButton rb_line;
        private System.Windows.Forms.Button btn_invert;
        private System.Windows.Forms.Button btn_remove;
        private System.Windows.Forms.Button btn_undo;
        private System.Windows.Forms.Button btn_redo;
        private System.Windows.Forms.Button btn_quitSlice;
        private System.Windows.Forms.Panel panel_measure;
        private System.Windows.Forms.Button btn_MeasureLength;
        private System.Windows.Forms.Button btn_MeasurePerimeter;
        private System.Windows.Forms.Button btn_MarkerAdd;
        private System.Windows.Forms.Button btn_MarkerDelete;
        private System.Windows.Forms.Button btn_MarkerRemove;
        private System.Windows.Forms.Label lb_measureValue;
        private System.Windows.Forms.Panel panel_info;
        private System.Windows.Forms.Label lb_information;
        private System.Windows.Forms.Label lb_createTime;
        private System.Windows.Forms.Label lb_elapsedTime;
        private System.Windows.Forms.Label lb_faces;
        private System.Windows.Forms.Label lb_vertices;
        private System.Windows.Forms.Label lb_length;
        private System.Windows.Forms.Label lb_width;
        private System.Windows.Forms.Label lb_height;
        private System.Windows.Forms.Label lb_fileSize;
        private System.Windows.Forms.Panel panel_warning;
        private System.Windows.Forms.Label lb_warning;
        private System.Windows.Forms.CheckBox cb_dontShow;
        private System.Windows.Forms.Button btn_warningOk;
        private OpenTK.GLControl glControl;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
