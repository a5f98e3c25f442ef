/*
 * Shows and uploads a picture for a company number (Qybh). The form gets Qybh either directly or
 * from a user code through SearchQybh, shows any stored picture for it through the DLTZBLL object,
 * and lets the user pick a .gif file and upload its bytes. An upload needs the chosen path, Qybh
 * and UID all non-empty, and after success the picture is reloaded from the store rather than from
 * the local file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 管理备案上传页面
    /// </summary>
    public class FormGzbaSC : System.Windows.Forms.Form
    {
        private PictureBox picboxShow;
        private TextBox txtpath;
        private Button btnfind;
        private Button btnDo;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGzbaSC));
            this.picboxShow = new System.Windows.Forms.PictureBox();
            this.txtpath = new System.Windows.Forms.TextBox();
            this.btnfind = new System.Windows.Forms.Button();
            this.btnDo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picboxShow)).BeginInit();
            this.SuspendLayout();
            // 
            // picboxShow
            // 
            this.picboxShow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picboxShow.Location = new System.Drawing.Point(12, 12);
            this.picboxShow.Name = "picboxShow";
            this.picboxShow.Size = new System.Drawing.Size(364, 236);
            this.picboxShow.TabIndex = 0;
            this.picboxShow.TabStop = false;
            // 
            // txtpath
            // 
            this.txtpath.Location = new System.Drawing.Point(12, 266);
            this.txtpath.Name = "txtpath";
            this.txtpath.Size = new System.Drawing.Size(254, 21);
            this.txtpath.TabIndex = 7;
            // 
            // btnfind
            // 
            this.btnfind.Location = new System.Drawing.Point(290, 266);
            this.btnfind.Name = "btnfind";
            this.btnfind.Size = new System.Drawing.Size(86, 23);
            this.btnfind.TabIndex = 6;
            this.btnfind.Text = "浏 览";
            this.btnfind.UseVisualStyleBackColor = true;
            this.btnfind.Click += new System.EventHandler(this.btnfind_Click);
            // 
            // btnDo
            // 
            this.btnDo.Location = new System.Drawing.Point(102, 303);
            this.btnDo.Name = "btnDo";
            this.btnDo.Size = new System.Drawing.Size(179, 45);
            this.btnDo.TabIndex = 5;
            this.btnDo.Text = "上 传";
            this.btnDo.UseVisualStyleBackColor = true;
            this.btnDo.Click += new System.EventHandler(this.btnDo_Click);
            // 
            // FormGzbaSC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 365);
            this.Controls.Add(this.txtpath);
            this.Controls.Add(this.btnfind);
            this.Controls.Add(this.btnDo);
            this.Controls.Add(this.picboxShow);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGzbaSC";
            this.Text = "公章备案上传";
            ((System.ComponentModel.ISupportInitialize)(this.picboxShow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private string _qybh;

        public string Qybh
        {
            // Returns empty for null so the string.Empty checks elsewhere also cover an unset
            // value.
            get { if (_qybh == null) return string.Empty; return _qybh; }
            set { _qybh = value; }
        }

        private string _uid;

        public string UID
        {
            get { if (_uid == null) return string.Empty; return _uid; }
            set { _uid = value; }
        }

 
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Business object that checks, reads and stores the picture for a company number.
        /// </summary>
        BL.DMN.DLTZBLL wb = new BL.DMN.DLTZBLL();
        public FormGzbaSC()
        {
            InitializeComponent();
            
            if (UID != string.Empty)
            {
                SearchQybh(UID);
            }

            BindImg();
        }

        public FormGzbaSC(string userid)
        {
            InitializeComponent();
            // UID must be set before the lookup, which fills Qybh from the user's company; BindImg
            // then shows that company's picture.
            UID = userid;
            if (UID != string.Empty)
            {
                SearchQybh(UID);
            }

            BindImg();
        }

        public FormGzbaSC(string qybh,int i)
        {
            InitializeComponent();
            // Qybh is given directly and no lookup runs; UID stays empty, so this instance can
            // show a picture but btnDo_Click will not upload.
            Qybh = qybh;
   
            BindImg();
        }


        /// <summary>
        /// 绑定图片
        /// </summary>
        private void BindImg()
        {
            if (Qybh != string.Empty)
            {
                ShowImg(Qybh);
            }
        }

        /// <summary>
        /// 上传按钮
        /// </summary>
        private void btnDo_Click(object sender, EventArgs e)
        {
            // Any empty field, missing file or null read ends the click silently with no message.
            if (txtpath.Text.Trim() != string.Empty && Qybh!=string.Empty && UID!=string.Empty)
            {
                string path = txtpath.Text;
                byte[] buff = null;

                if (!path.Equals("") && File.Exists(path))
                {
                    buff = GetByte(path, buff);
                }

                if (buff != null)
                {
                    // On success the picture is reloaded from the store through ShowImg.
                    bool rst = wb.AddDLTZInfo(Qybh,UID,buff);
                    if (rst)
                    {
                        ShowImg(Qybh);
                        MessageBox.Show("上传成功！");
                    }
                    else
                        MessageBox.Show("上传失败！");
                }

            }
            

        }

        /// <summary>
        /// 浏览地址按钮
        /// </summary>
        private void btnfind_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            // Only .gif files are offered; the chosen path is just copied into the text box and
            // read on upload.
            openfile.Filter = "支持的格式(gif)|*.gif";
            openfile.RestoreDirectory = true;  

            if (openfile.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string path = openfile.FileName;
                    
                    txtpath.Text = path;

                }
                catch (FileNotFoundException)
                {
                    MessageBox.Show("文件不存在！");
                }
            }
        }

        /// <summary>
        /// 显示图片
        /// </summary>
        public void ShowImg(string qybh)
        {
            #region 显示图片
            int rstgzba = wb.CheckDLTZPic(qybh);
            // A result other than 1, or a null byte array, leaves the current picture in place.
            if (rstgzba == 1)
            {
                byte[] by = wb.RedDLTZPic(qybh);
                if (by != null)
                {
                    // The stream is left open because Image.FromStream needs it for the image's
                    // whole lifetime.
                    MemoryStream _Memory = new MemoryStream(by);
                    Image _Image = Image.FromStream(_Memory);
                    this.picboxShow.Image = _Image;
                }
            }
            #endregion
        }

        /// <summary>
        /// 获取Byte
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="source">Byte</param>
        private static byte[] GetByte(string path, byte[] source)
        {
            // The source argument is ignored and replaced with a new array sized to the whole
            // file.
            FileStream fsbmd = new FileStream(path, FileMode.Open, FileAccess.Read);

            source = new byte[(int)fsbmd.Length];
            fsbmd.Read(source, 0, (int)fsbmd.Length);
            fsbmd.Close();
            return source;
        }

        /// <summary>
        /// 搜索企业编号
        /// </summary>
        /// <param name="id">企业编号</param>
        private void SearchQybh(string id)
        {
            // Joins users to companies by CompanyCode and uses the first matching row; single
            // quotes in id are doubled for the SQL literal, and with no match Qybh keeps its
            // value.
            DataTable dt = BL.SRV.CommonSrv.ExecuteQuery("select q.jgdm,q.qybh,q.qymc,l.mphone,code from lz_users l inner join qy_list q on l.CompanyCode = q.qybh where code = '" + id.Replace("'", "''") + "'");
            if (dt.Rows.Count > 0)
            {
                // A DBNull value also yields empty, since its ToString returns an empty string.
                this.Qybh = dt.Rows[0]["qybh"]==null?string.Empty:dt.Rows[0]["qybh"].ToString();
            }
        }

        /// <summary>
        /// Same upload steps and checks as btnDo_Click.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtpath.Text.Trim() != string.Empty && Qybh != string.Empty && UID != string.Empty)
            {
                string path = txtpath.Text;
                byte[] buff = null;

                if (!path.Equals("") && File.Exists(path))
                {
                    buff = GetByte(path, buff);
                }

                if (buff != null)
                {
                    bool rst = wb.AddDLTZInfo(Qybh, UID, buff);
                    if (rst)
                    {
                        ShowImg(Qybh);
                        MessageBox.Show("上传成功！");
                    }
                    else
                        MessageBox.Show("上传失败！");
                }

            }
        }
     
    }
}
