namespace quabedor
{
    partial class Login
    {
        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.btn_Logic = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Cid = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_Logic
            // 
            this.btn_Logic.Location = new System.Drawing.Point(142, 147);
            this.btn_Logic.Name = "btn_Logic";
            this.btn_Logic.Size = new System.Drawing.Size(172, 23);
            this.btn_Logic.TabIndex = 1;
            this.btn_Logic.Text = "确定";
            this.btn_Logic.UseVisualStyleBackColor = true;
            this.btn_Logic.Click += new System.EventHandler(this.btn_Logic_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(50, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "客户ID";
            // 
            // txt_Cid
            // 
            this.txt_Cid.Location = new System.Drawing.Point(126, 52);
            this.txt_Cid.Name = "txt_Cid";
            this.txt_Cid.Size = new System.Drawing.Size(188, 21);
            this.txt_Cid.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DarkRed;
            this.label2.Location = new System.Drawing.Point(50, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(281, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "M6注册时生成的公司编号，用来获取客服的基础配置";
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 199);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_Cid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_Logic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_Logic;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Cid;
        private System.Windows.Forms.Label label2;
    }
}
