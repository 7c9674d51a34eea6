namespace quabedor
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chb_AutoService = new System.Windows.Forms.CheckBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TCPSocket = new System.Windows.Forms.TabPage();
            this.gpb_TcpSocket = new System.Windows.Forms.GroupBox();
            this.txt_TSKIp = new System.Windows.Forms.TextBox();
            this.chb_TSKToken = new System.Windows.Forms.CheckBox();
            this.txt_TSKPort = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.rdb_TSkNo = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.rdb_TSkYes = new System.Windows.Forms.RadioButton();
            this.WebSocket = new System.Windows.Forms.TabPage();
            this.rdb_WSKNo = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.chx_IsWss = new System.Windows.Forms.CheckBox();
            this.rdb_WSKYes = new System.Windows.Forms.RadioButton();
            this.gpb_WebSocket = new System.Windows.Forms.GroupBox();
            this.btn_PfxChoice = new System.Windows.Forms.Button();
            this.txt_PfxPath = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txt_PfxPwd = new System.Windows.Forms.TextBox();
            this.txt_WSKIp = new System.Windows.Forms.TextBox();
            this.chb_WSKToken = new System.Windows.Forms.CheckBox();
            this.txt_WSKPort = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.HTTP = new System.Windows.Forms.TabPage();
            this.gpb_Http = new System.Windows.Forms.GroupBox();
            this.txt_HIp = new System.Windows.Forms.TextBox();
            this.chb_HToken = new System.Windows.Forms.CheckBox();
            this.txt_HPort = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.rdb_HNo = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.rdb_HYes = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_sqlconfig = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.listBox3 = new System.Windows.Forms.ListBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.TCPSocket.SuspendLayout();
            this.gpb_TcpSocket.SuspendLayout();
            this.WebSocket.SuspendLayout();
            this.gpb_WebSocket.SuspendLayout();
            this.HTTP.SuspendLayout();
            this.gpb_Http.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(45, 50);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(135, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "安装服务";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chb_AutoService);
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.button6);
            this.groupBox1.Controls.Add(this.button5);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new System.Drawing.Point(21, 378);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(693, 136);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "启动";
            // 
            // chb_AutoService
            // 
            this.chb_AutoService.AutoSize = true;
            this.chb_AutoService.Checked = true;
            this.chb_AutoService.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_AutoService.Location = new System.Drawing.Point(48, 25);
            this.chb_AutoService.Name = "chb_AutoService";
            this.chb_AutoService.Size = new System.Drawing.Size(96, 16);
            this.chb_AutoService.TabIndex = 13;
            this.chb_AutoService.Text = "是否设置自动";
            this.chb_AutoService.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatus.Location = new System.Drawing.Point(49, 114);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(59, 12);
            this.lblStatus.TabIndex = 12;
            this.lblStatus.Text = "lblStatus";
            // 
            // button6
            // 
            this.button6.Enabled = false;
            this.button6.Location = new System.Drawing.Point(361, 82);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(134, 23);
            this.button6.TabIndex = 10;
            this.button6.Text = "恢复/暂停服务";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Enabled = false;
            this.button5.Location = new System.Drawing.Point(201, 82);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(135, 23);
            this.button5.TabIndex = 9;
            this.button5.Text = "停止服务";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.Enabled = false;
            this.button4.Location = new System.Drawing.Point(45, 82);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(135, 23);
            this.button4.TabIndex = 8;
            this.button4.Text = "启动服务";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(201, 50);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(135, 23);
            this.button3.TabIndex = 7;
            this.button3.Text = "卸载服务";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.tabControl1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txt_sqlconfig);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Location = new System.Drawing.Point(21, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(693, 360);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "新增监听端口";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.DarkRed;
            this.label14.Location = new System.Drawing.Point(105, 291);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(491, 12);
            this.label14.TabIndex = 20;
            this.label14.Text = "server=[ip],[port];database=[系统库名称];uid=[数据库登录名];password=[数据库密码]";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.TCPSocket);
            this.tabControl1.Controls.Add(this.WebSocket);
            this.tabControl1.Controls.Add(this.HTTP);
            this.tabControl1.Location = new System.Drawing.Point(10, 20);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(683, 223);
            this.tabControl1.TabIndex = 19;
            // 
            // TCPSocket
            // 
            this.TCPSocket.Controls.Add(this.gpb_TcpSocket);
            this.TCPSocket.Controls.Add(this.rdb_TSkNo);
            this.TCPSocket.Controls.Add(this.label11);
            this.TCPSocket.Controls.Add(this.rdb_TSkYes);
            this.TCPSocket.Location = new System.Drawing.Point(4, 22);
            this.TCPSocket.Name = "TCPSocket";
            this.TCPSocket.Padding = new System.Windows.Forms.Padding(3);
            this.TCPSocket.Size = new System.Drawing.Size(675, 197);
            this.TCPSocket.TabIndex = 0;
            this.TCPSocket.Text = "TCPSocket";
            this.TCPSocket.UseVisualStyleBackColor = true;
            // 
            // gpb_TcpSocket
            // 
            this.gpb_TcpSocket.Controls.Add(this.txt_TSKIp);
            this.gpb_TcpSocket.Controls.Add(this.chb_TSKToken);
            this.gpb_TcpSocket.Controls.Add(this.txt_TSKPort);
            this.gpb_TcpSocket.Controls.Add(this.label12);
            this.gpb_TcpSocket.Controls.Add(this.label13);
            this.gpb_TcpSocket.Enabled = false;
            this.gpb_TcpSocket.Location = new System.Drawing.Point(11, 40);
            this.gpb_TcpSocket.Name = "gpb_TcpSocket";
            this.gpb_TcpSocket.Size = new System.Drawing.Size(658, 139);
            this.gpb_TcpSocket.TabIndex = 24;
            this.gpb_TcpSocket.TabStop = false;
            // 
            // txt_TSKIp
            // 
            this.txt_TSKIp.Location = new System.Drawing.Point(107, 39);
            this.txt_TSKIp.Name = "txt_TSKIp";
            this.txt_TSKIp.Size = new System.Drawing.Size(170, 21);
            this.txt_TSKIp.TabIndex = 17;
            this.txt_TSKIp.Text = "127.0.0.1";
            // 
            // chb_TSKToken
            // 
            this.chb_TSKToken.AutoSize = true;
            this.chb_TSKToken.Checked = true;
            this.chb_TSKToken.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_TSKToken.Location = new System.Drawing.Point(99, 86);
            this.chb_TSKToken.Name = "chb_TSKToken";
            this.chb_TSKToken.Size = new System.Drawing.Size(138, 16);
            this.chb_TSKToken.TabIndex = 14;
            this.chb_TSKToken.Text = "开启服务端主动token";
            this.chb_TSKToken.UseVisualStyleBackColor = true;
            // 
            // txt_TSKPort
            // 
            this.txt_TSKPort.Location = new System.Drawing.Point(413, 39);
            this.txt_TSKPort.Name = "txt_TSKPort";
            this.txt_TSKPort.Size = new System.Drawing.Size(170, 21);
            this.txt_TSKPort.TabIndex = 18;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 42);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(95, 12);
            this.label12.TabIndex = 15;
            this.label12.Text = "服务器端IP地址:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(312, 42);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(95, 12);
            this.label13.TabIndex = 16;
            this.label13.Text = "服务器端端口号:";
            // 
            // rdb_TSkNo
            // 
            this.rdb_TSkNo.AutoSize = true;
            this.rdb_TSkNo.Checked = true;
            this.rdb_TSkNo.Location = new System.Drawing.Point(187, 18);
            this.rdb_TSkNo.Name = "rdb_TSkNo";
            this.rdb_TSkNo.Size = new System.Drawing.Size(47, 16);
            this.rdb_TSkNo.TabIndex = 23;
            this.rdb_TSkNo.TabStop = true;
            this.rdb_TSkNo.Text = "禁用";
            this.rdb_TSkNo.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 12);
            this.label11.TabIndex = 22;
            this.label11.Text = "状态:";
            // 
            // rdb_TSkYes
            // 
            this.rdb_TSkYes.AutoSize = true;
            this.rdb_TSkYes.Location = new System.Drawing.Point(118, 18);
            this.rdb_TSkYes.Name = "rdb_TSkYes";
            this.rdb_TSkYes.Size = new System.Drawing.Size(47, 16);
            this.rdb_TSkYes.TabIndex = 21;
            this.rdb_TSkYes.Text = "启用";
            this.rdb_TSkYes.UseVisualStyleBackColor = true;
            this.rdb_TSkYes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // WebSocket
            // 
            this.WebSocket.Controls.Add(this.rdb_WSKNo);
            this.WebSocket.Controls.Add(this.label10);
            this.WebSocket.Controls.Add(this.chx_IsWss);
            this.WebSocket.Controls.Add(this.rdb_WSKYes);
            this.WebSocket.Controls.Add(this.gpb_WebSocket);
            this.WebSocket.Location = new System.Drawing.Point(4, 22);
            this.WebSocket.Name = "WebSocket";
            this.WebSocket.Padding = new System.Windows.Forms.Padding(3);
            this.WebSocket.Size = new System.Drawing.Size(675, 197);
            this.WebSocket.TabIndex = 1;
            this.WebSocket.Text = "WebSocket";
            this.WebSocket.UseVisualStyleBackColor = true;
            // 
            // rdb_WSKNo
            // 
            this.rdb_WSKNo.AutoSize = true;
            this.rdb_WSKNo.Location = new System.Drawing.Point(187, 18);
            this.rdb_WSKNo.Name = "rdb_WSKNo";
            this.rdb_WSKNo.Size = new System.Drawing.Size(47, 16);
            this.rdb_WSKNo.TabIndex = 24;
            this.rdb_WSKNo.Text = "禁用";
            this.rdb_WSKNo.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 12);
            this.label10.TabIndex = 23;
            this.label10.Text = "状态:";
            // 
            // chx_IsWss
            // 
            this.chx_IsWss.AutoSize = true;
            this.chx_IsWss.Location = new System.Drawing.Point(325, 19);
            this.chx_IsWss.Name = "chx_IsWss";
            this.chx_IsWss.Size = new System.Drawing.Size(78, 16);
            this.chx_IsWss.TabIndex = 19;
            this.chx_IsWss.Tag = "";
            this.chx_IsWss.Text = "启用Https";
            this.chx_IsWss.UseVisualStyleBackColor = true;
            this.chx_IsWss.CheckedChanged += new System.EventHandler(this.chx_IsWss_CheckedChanged);
            // 
            // rdb_WSKYes
            // 
            this.rdb_WSKYes.AutoSize = true;
            this.rdb_WSKYes.Checked = true;
            this.rdb_WSKYes.Location = new System.Drawing.Point(118, 18);
            this.rdb_WSKYes.Name = "rdb_WSKYes";
            this.rdb_WSKYes.Size = new System.Drawing.Size(47, 16);
            this.rdb_WSKYes.TabIndex = 22;
            this.rdb_WSKYes.TabStop = true;
            this.rdb_WSKYes.Text = "启用";
            this.rdb_WSKYes.UseVisualStyleBackColor = true;
            this.rdb_WSKYes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // gpb_WebSocket
            // 
            this.gpb_WebSocket.Controls.Add(this.btn_PfxChoice);
            this.gpb_WebSocket.Controls.Add(this.txt_PfxPath);
            this.gpb_WebSocket.Controls.Add(this.label16);
            this.gpb_WebSocket.Controls.Add(this.label15);
            this.gpb_WebSocket.Controls.Add(this.txt_PfxPwd);
            this.gpb_WebSocket.Controls.Add(this.txt_WSKIp);
            this.gpb_WebSocket.Controls.Add(this.chb_WSKToken);
            this.gpb_WebSocket.Controls.Add(this.txt_WSKPort);
            this.gpb_WebSocket.Controls.Add(this.label6);
            this.gpb_WebSocket.Controls.Add(this.label7);
            this.gpb_WebSocket.Location = new System.Drawing.Point(11, 40);
            this.gpb_WebSocket.Name = "gpb_WebSocket";
            this.gpb_WebSocket.Size = new System.Drawing.Size(643, 142);
            this.gpb_WebSocket.TabIndex = 21;
            this.gpb_WebSocket.TabStop = false;
            // 
            // btn_PfxChoice
            // 
            this.btn_PfxChoice.Enabled = false;
            this.btn_PfxChoice.Location = new System.Drawing.Point(527, 58);
            this.btn_PfxChoice.Name = "btn_PfxChoice";
            this.btn_PfxChoice.Size = new System.Drawing.Size(53, 21);
            this.btn_PfxChoice.TabIndex = 24;
            this.btn_PfxChoice.Text = "选择";
            this.btn_PfxChoice.UseVisualStyleBackColor = true;
            this.btn_PfxChoice.Click += new System.EventHandler(this.btn_PfxChoice_Click);
            // 
            // txt_PfxPath
            // 
            this.txt_PfxPath.Enabled = false;
            this.txt_PfxPath.Location = new System.Drawing.Point(107, 58);
            this.txt_PfxPath.Name = "txt_PfxPath";
            this.txt_PfxPath.Size = new System.Drawing.Size(414, 21);
            this.txt_PfxPath.TabIndex = 23;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(39, 61);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(59, 12);
            this.label16.TabIndex = 22;
            this.label16.Text = "证书路径:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(41, 93);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(59, 12);
            this.label15.TabIndex = 21;
            this.label15.Text = "证书密码:";
            // 
            // txt_PfxPwd
            // 
            this.txt_PfxPwd.Enabled = false;
            this.txt_PfxPwd.Location = new System.Drawing.Point(107, 88);
            this.txt_PfxPwd.Name = "txt_PfxPwd";
            this.txt_PfxPwd.Size = new System.Drawing.Size(170, 21);
            this.txt_PfxPwd.TabIndex = 20;
            // 
            // txt_WSKIp
            // 
            this.txt_WSKIp.Location = new System.Drawing.Point(107, 27);
            this.txt_WSKIp.Name = "txt_WSKIp";
            this.txt_WSKIp.Size = new System.Drawing.Size(170, 21);
            this.txt_WSKIp.TabIndex = 17;
            this.txt_WSKIp.Text = "127.0.0.1";
            // 
            // chb_WSKToken
            // 
            this.chb_WSKToken.AutoSize = true;
            this.chb_WSKToken.Checked = true;
            this.chb_WSKToken.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_WSKToken.Location = new System.Drawing.Point(314, 113);
            this.chb_WSKToken.Name = "chb_WSKToken";
            this.chb_WSKToken.Size = new System.Drawing.Size(138, 16);
            this.chb_WSKToken.TabIndex = 14;
            this.chb_WSKToken.Text = "开启服务端主动token";
            this.chb_WSKToken.UseVisualStyleBackColor = true;
            // 
            // txt_WSKPort
            // 
            this.txt_WSKPort.Location = new System.Drawing.Point(413, 27);
            this.txt_WSKPort.Name = "txt_WSKPort";
            this.txt_WSKPort.Size = new System.Drawing.Size(170, 21);
            this.txt_WSKPort.TabIndex = 18;
            this.txt_WSKPort.Text = "11001";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(95, 12);
            this.label6.TabIndex = 15;
            this.label6.Text = "服务器端IP地址:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(312, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "服务器端端口号:";
            // 
            // HTTP
            // 
            this.HTTP.Controls.Add(this.gpb_Http);
            this.HTTP.Controls.Add(this.rdb_HNo);
            this.HTTP.Controls.Add(this.label5);
            this.HTTP.Controls.Add(this.rdb_HYes);
            this.HTTP.Location = new System.Drawing.Point(4, 22);
            this.HTTP.Name = "HTTP";
            this.HTTP.Size = new System.Drawing.Size(675, 197);
            this.HTTP.TabIndex = 2;
            this.HTTP.Text = "HTTP";
            this.HTTP.UseVisualStyleBackColor = true;
            // 
            // gpb_Http
            // 
            this.gpb_Http.Controls.Add(this.txt_HIp);
            this.gpb_Http.Controls.Add(this.chb_HToken);
            this.gpb_Http.Controls.Add(this.txt_HPort);
            this.gpb_Http.Controls.Add(this.label9);
            this.gpb_Http.Controls.Add(this.label8);
            this.gpb_Http.Enabled = false;
            this.gpb_Http.Location = new System.Drawing.Point(11, 40);
            this.gpb_Http.Name = "gpb_Http";
            this.gpb_Http.Size = new System.Drawing.Size(589, 144);
            this.gpb_Http.TabIndex = 20;
            this.gpb_Http.TabStop = false;
            // 
            // txt_HIp
            // 
            this.txt_HIp.Location = new System.Drawing.Point(107, 43);
            this.txt_HIp.Name = "txt_HIp";
            this.txt_HIp.Size = new System.Drawing.Size(170, 21);
            this.txt_HIp.TabIndex = 17;
            this.txt_HIp.Text = "127.0.0.1";
            // 
            // chb_HToken
            // 
            this.chb_HToken.AutoSize = true;
            this.chb_HToken.Checked = true;
            this.chb_HToken.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_HToken.Location = new System.Drawing.Point(107, 98);
            this.chb_HToken.Name = "chb_HToken";
            this.chb_HToken.Size = new System.Drawing.Size(138, 16);
            this.chb_HToken.TabIndex = 14;
            this.chb_HToken.Text = "开启服务端主动token";
            this.chb_HToken.UseVisualStyleBackColor = true;
            // 
            // txt_HPort
            // 
            this.txt_HPort.Location = new System.Drawing.Point(413, 43);
            this.txt_HPort.Name = "txt_HPort";
            this.txt_HPort.Size = new System.Drawing.Size(170, 21);
            this.txt_HPort.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(95, 12);
            this.label9.TabIndex = 15;
            this.label9.Text = "服务器端IP地址:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(312, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "服务器端端口号:";
            // 
            // rdb_HNo
            // 
            this.rdb_HNo.AutoSize = true;
            this.rdb_HNo.Checked = true;
            this.rdb_HNo.Location = new System.Drawing.Point(187, 18);
            this.rdb_HNo.Name = "rdb_HNo";
            this.rdb_HNo.Size = new System.Drawing.Size(47, 16);
            this.rdb_HNo.TabIndex = 20;
            this.rdb_HNo.TabStop = true;
            this.rdb_HNo.Text = "禁用";
            this.rdb_HNo.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "状态:";
            // 
            // rdb_HYes
            // 
            this.rdb_HYes.AutoSize = true;
            this.rdb_HYes.Location = new System.Drawing.Point(118, 18);
            this.rdb_HYes.Name = "rdb_HYes";
            this.rdb_HYes.Size = new System.Drawing.Size(47, 16);
            this.rdb_HYes.TabIndex = 11;
            this.rdb_HYes.Text = "启用";
            this.rdb_HYes.UseVisualStyleBackColor = true;
            this.rdb_HYes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 265);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "数据库配置:";
            // 
            // txt_sqlconfig
            // 
            this.txt_sqlconfig.Location = new System.Drawing.Point(102, 262);
            this.txt_sqlconfig.Name = "txt_sqlconfig";
            this.txt_sqlconfig.Size = new System.Drawing.Size(581, 21);
            this.txt_sqlconfig.TabIndex = 13;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(533, 320);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(135, 23);
            this.button2.TabIndex = 15;
            this.button2.Text = "保存";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(9, 50);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(161, 160);
            this.listBox1.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "监听列表";
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            this.listBox2.ItemHeight = 12;
            this.listBox2.Location = new System.Drawing.Point(234, 50);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(161, 160);
            this.listBox2.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(232, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "连接列表";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(461, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "服务状态";
            // 
            // listBox3
            // 
            this.listBox3.FormattingEnabled = true;
            this.listBox3.ItemHeight = 12;
            this.listBox3.Location = new System.Drawing.Point(457, 50);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new System.Drawing.Size(211, 160);
            this.listBox3.TabIndex = 16;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.listBox2);
            this.groupBox3.Controls.Add(this.listBox3);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.listBox1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Location = new System.Drawing.Point(21, 520);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(689, 230);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "显示";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 763);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "服务器端运行器";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.TCPSocket.ResumeLayout(false);
            this.TCPSocket.PerformLayout();
            this.gpb_TcpSocket.ResumeLayout(false);
            this.gpb_TcpSocket.PerformLayout();
            this.WebSocket.ResumeLayout(false);
            this.WebSocket.PerformLayout();
            this.gpb_WebSocket.ResumeLayout(false);
            this.gpb_WebSocket.PerformLayout();
            this.HTTP.ResumeLayout(false);
            this.HTTP.PerformLayout();
            this.gpb_Http.ResumeLayout(false);
            this.gpb_Http.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdb_HYes;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox txt_sqlconfig;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox listBox3;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.CheckBox chb_AutoService;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage TCPSocket;
        private System.Windows.Forms.GroupBox gpb_TcpSocket;
        private System.Windows.Forms.TextBox txt_TSKIp;
        private System.Windows.Forms.CheckBox chb_TSKToken;
        private System.Windows.Forms.TextBox txt_TSKPort;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton rdb_TSkNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton rdb_TSkYes;
        private System.Windows.Forms.TabPage WebSocket;
        private System.Windows.Forms.RadioButton rdb_WSKNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rdb_WSKYes;
        private System.Windows.Forms.GroupBox gpb_WebSocket;
        private System.Windows.Forms.TextBox txt_WSKIp;
        private System.Windows.Forms.CheckBox chb_WSKToken;
        private System.Windows.Forms.TextBox txt_WSKPort;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage HTTP;
        private System.Windows.Forms.GroupBox gpb_Http;
        private System.Windows.Forms.TextBox txt_HIp;
        private System.Windows.Forms.CheckBox chb_HToken;
        private System.Windows.Forms.TextBox txt_HPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton rdb_HNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chx_IsWss;
        private System.Windows.Forms.Button btn_PfxChoice;
        private System.Windows.Forms.TextBox txt_PfxPath;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txt_PfxPwd;

    }
}
