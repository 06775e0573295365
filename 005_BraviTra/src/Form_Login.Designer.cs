namespace BraviTra
{
    partial class Form_Login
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
            this.lb_account = new System.Windows.Forms.Label();
            this.tBox_account = new System.Windows.Forms.TextBox();
            this.lb_password = new System.Windows.Forms.Label();
            this.tBox_password = new System.Windows.Forms.TextBox();
            this.lb_loginError = new System.Windows.Forms.Label();
            this.btn_login = new System.Windows.Forms.Button();
            this.btn_register = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_account
            // 
            this.lb_account.ForeColor = System.Drawing.Color.White;
            this.lb_account.Location = new System.Drawing.Point(20, 20);
            this.lb_account.Name = "lb_account";
            this.lb_account.Size = new System.Drawing.Size(100, 24);
            // 
            // tBox_account
            // 
            this.tBox_account.Location = new System.Drawing.Point(130, 20);
            this.tBox_account.Name = "tBox_account";
            this.tBox_account.Size = new System.Drawing.Size(250, 24);
            this.tBox_account.TabIndex = 0;
            // 
            // lb_password
            // 
            this.lb_password.ForeColor = System.Drawing.Color.White;
            this.lb_password.Location = new System.Drawing.Point(20, 60);
            this.lb_password.Name = "lb_password";
            this.lb_password.Size = new System.Drawing.Size(100, 24);
            // 
            // tBox_password
            // 
            this.tBox_password.Location = new System.Drawing.Point(130, 60);
            this.tBox_password.Name = "tBox_password";
            this.tBox_password.PasswordChar = '*';
            this.tBox_password.Size = new System.Drawing.Size(250, 24);
            this.tBox_password.TabIndex = 1;
            // 
            // lb_loginError
            // 
            this.lb_loginError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.lb_loginError.Location = new System.Drawing.Point(20, 95);
            this.lb_loginError.Name = "lb_loginError";
            this.lb_loginError.Size = new System.Drawing.Size(360, 24);
            this.lb_loginError.Visible = false;
            // 
            // btn_login
            // 
            this.btn_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_login.ForeColor = System.Drawing.Color.White;
            this.btn_login.Location = new System.Drawing.Point(20, 130);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(110, 32);
            this.btn_login.TabIndex = 2;
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // btn_register
            // 
            this.btn_register.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_register.ForeColor = System.Drawing.Color.White;
            this.btn_register.Location = new System.Drawing.Point(145, 130);
            this.btn_register.Name = "btn_register";
            this.btn_register.Size = new System.Drawing.Size(110, 32);
            this.btn_register.TabIndex = 3;
            this.btn_register.Click += new System.EventHandler(this.btn_register_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Location = new System.Drawing.Point(270, 130);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(110, 32);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // Form_Login
            // 
            this.AcceptButton = this.btn_login;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(400, 180);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_register);
            this.Controls.Add(this.btn_login);
            this.Controls.Add(this.lb_loginError);
            this.Controls.Add(this.tBox_password);
            this.Controls.Add(this.lb_password);
            this.Controls.Add(this.tBox_account);
            this.Controls.Add(this.lb_account);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_Login";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form_Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lb_account;
        private System.Windows.Forms.TextBox tBox_account;
        private System.Windows.Forms.Label lb_password;
        private System.Windows.Forms.TextBox tBox_password;
        private System.Windows.Forms.Label lb_loginError;
        private System.Windows.Forms.Button btn_login;
        private System.Windows.Forms.Button btn_register;
        private System.Windows.Forms.Button btn_cancel;
    }
}
