/*
 * Dialog that asks for the customer ID and stores it as CustomerId in sys.config, filling the box
 * with any saved value. Confirming with a non-empty, trimmed ID saves it and closes the dialog
 * with DialogResult.OK; an empty entry shows a prompt and keeps the dialog open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Server;

namespace quabedor
{
    public partial class Login : Form
    {
        /// <summary>
        /// Reads and writes the text box directly, without trimming.
        /// </summary>
        public string Cid
        {
            set 
            {
                this.txt_Cid.Text = value;
            }
            get
            {
                return this.txt_Cid.Text;
            }
        }
        public Login()
        {
            InitializeComponent();
            string cid= utils.GetValue("CustomerId", false);
            if (!string.IsNullOrEmpty(cid))
            {
                this.txt_Cid.Text = cid;
            }
        }
        private void btn_Logic_Click(object sender, EventArgs e)
        {
            string cid = this.txt_Cid.Text.Trim();
            if (!string.IsNullOrEmpty(cid))
            {
                utils.SetValue("CustomerId", cid, false);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("请输入您的客服ID！", "提示");
            }
        }
    }
}
