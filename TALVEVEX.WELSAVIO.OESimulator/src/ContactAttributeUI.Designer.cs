namespace TALVEVEX.WELSAVIO.OE
{
    partial class ContactAttributeUI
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelEmail = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.labelPhone = new System.Windows.Forms.Label();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.labelMobile = new System.Windows.Forms.Label();
            this.textBoxMobile = new System.Windows.Forms.TextBox();
            this.labelFax = new System.Windows.Forms.Label();
            this.textBoxFax = new System.Windows.Forms.TextBox();
            this.labelCompany = new System.Windows.Forms.Label();
            this.textBoxCompany = new System.Windows.Forms.TextBox();
            this.labelPostcode = new System.Windows.Forms.Label();
            this.textBoxPostcode = new System.Windows.Forms.TextBox();
            this.labelGroup = new System.Windows.Forms.Label();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Size = new System.Drawing.Size(80, 20);
            this.labelName.Text = "姓名:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(96, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(240, 21);
            // 
            // labelEmail
            // 
            this.labelEmail.Location = new System.Drawing.Point(12, 43);
            this.labelEmail.Size = new System.Drawing.Size(80, 20);
            this.labelEmail.Text = "电子邮件:";
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(96, 40);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(240, 21);
            // 
            // labelPhone
            // 
            this.labelPhone.Location = new System.Drawing.Point(12, 71);
            this.labelPhone.Size = new System.Drawing.Size(80, 20);
            this.labelPhone.Text = "业务电话:";
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.Location = new System.Drawing.Point(96, 68);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(240, 21);
            // 
            // labelMobile
            // 
            this.labelMobile.Location = new System.Drawing.Point(12, 99);
            this.labelMobile.Size = new System.Drawing.Size(80, 20);
            this.labelMobile.Text = "住宅电话:";
            // 
            // textBoxMobile
            // 
            this.textBoxMobile.Location = new System.Drawing.Point(96, 96);
            this.textBoxMobile.Name = "textBoxMobile";
            this.textBoxMobile.Size = new System.Drawing.Size(240, 21);
            // 
            // labelFax
            // 
            this.labelFax.Location = new System.Drawing.Point(12, 127);
            this.labelFax.Size = new System.Drawing.Size(80, 20);
            this.labelFax.Text = "传真:";
            // 
            // textBoxFax
            // 
            this.textBoxFax.Location = new System.Drawing.Point(96, 124);
            this.textBoxFax.Name = "textBoxFax";
            this.textBoxFax.Size = new System.Drawing.Size(240, 21);
            // 
            // labelCompany
            // 
            this.labelCompany.Location = new System.Drawing.Point(12, 155);
            this.labelCompany.Size = new System.Drawing.Size(80, 20);
            this.labelCompany.Text = "公司:";
            // 
            // textBoxCompany
            // 
            this.textBoxCompany.Location = new System.Drawing.Point(96, 152);
            this.textBoxCompany.Name = "textBoxCompany";
            this.textBoxCompany.Size = new System.Drawing.Size(240, 21);
            // 
            // labelPostcode
            // 
            this.labelPostcode.Location = new System.Drawing.Point(12, 183);
            this.labelPostcode.Size = new System.Drawing.Size(80, 20);
            this.labelPostcode.Text = "邮政编码:";
            // 
            // textBoxPostcode
            // 
            this.textBoxPostcode.Location = new System.Drawing.Point(96, 180);
            this.textBoxPostcode.Name = "textBoxPostcode";
            this.textBoxPostcode.Size = new System.Drawing.Size(240, 21);
            // 
            // labelGroup
            // 
            this.labelGroup.Location = new System.Drawing.Point(12, 211);
            this.labelGroup.Size = new System.Drawing.Size(80, 20);
            this.labelGroup.Text = "组:";
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.Location = new System.Drawing.Point(96, 208);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(240, 21);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(180, 244);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(261, 244);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ContactAttributeUI
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(350, 280);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.labelPhone);
            this.Controls.Add(this.textBoxPhone);
            this.Controls.Add(this.labelMobile);
            this.Controls.Add(this.textBoxMobile);
            this.Controls.Add(this.labelFax);
            this.Controls.Add(this.textBoxFax);
            this.Controls.Add(this.labelCompany);
            this.Controls.Add(this.textBoxCompany);
            this.Controls.Add(this.labelPostcode);
            this.Controls.Add(this.textBoxPostcode);
            this.Controls.Add(this.labelGroup);
            this.Controls.Add(this.comboBoxGroup);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContactAttributeUI";
            this.Text = "新建联系人";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label labelPhone;
        private System.Windows.Forms.TextBox textBoxPhone;
        private System.Windows.Forms.Label labelMobile;
        private System.Windows.Forms.TextBox textBoxMobile;
        private System.Windows.Forms.Label labelFax;
        private System.Windows.Forms.TextBox textBoxFax;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.TextBox textBoxCompany;
        private System.Windows.Forms.Label labelPostcode;
        private System.Windows.Forms.TextBox textBoxPostcode;
        private System.Windows.Forms.Label labelGroup;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
