/*
 * Dialog for picking one group from search results. UCFindGroup supplies the search and the grid
 * shows group_name. The static DoOnLinkClick handler lets a UCDataLink open the dialog and take
 * the chosen group: on OK the link's Text gets the group name and its Tag gets the group Id. On
 * cancel, or when the selection yields a null name, the link keeps its old text and tag.
 */
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace JALNENIA.Forms
{
    public class FormSelectGroup : FormSelectOne
    {
        private UCFindGroup ucFindGroup1;
        string currentSelectedText = "";
        private System.ComponentModel.IContainer components = null;

        public static void DoOnLinkClick(object sender, EventArgs e)
        {
            // Any sender that is not a UCDataLink is ignored, so the handler only has an effect on
            // such links.
            UCDataLink dl = sender as UCDataLink;

            if (dl == null)
                return;

            // The link's current text is passed in and stored in currentSelectedText.
            FormSelectGroup fu = new FormSelectGroup(dl.Text);

            if (DialogResult.OK == fu.ShowDialog())
            {
                KeyValuePair<string, string> kvp = fu.GetSelectedText("group_name", "Id");

                if (kvp.Key != null)
                {
                    dl.Text = kvp.Key;

                    dl.Tag = kvp.Value;
                }
            }


        }

        public FormSelectGroup()
        {
            InitializeComponent();

            // The grid is editable but shows no new-row line, and it runs in virtual mode.
            dgResult.ReadOnly = false;
            dgResult.AllowUserToAddRows = false;
            dgResult.VirtualMode = true;

            UCFind = ucFindGroup1;

            ucFindGroup1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);

            DisplayMember = "group_name";
        }

        public FormSelectGroup(string currentSel)
            : this()
        {
            // Runs after the parameterless constructor, so all grid and search setup is done
            // before the text is stored.
            this.currentSelectedText = currentSel;
        }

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindGroup1 = new UCFindGroup();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(739, 48);
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindGroup1);
            this.pnlFind.Size = new System.Drawing.Size(739, 60);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 60);
            this.lblResult.Size = new System.Drawing.Size(739, 24);
            // 
            // ucFindGroup1
            // 
            this.ucFindGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindGroup1.FindName = "[group]";
            this.ucFindGroup1.Location = new System.Drawing.Point(0, 0);
            this.ucFindGroup1.Name = "ucFindGroup1";
            this.ucFindGroup1.Size = new System.Drawing.Size(739, 60);
            this.ucFindGroup1.TabIndex = 0;
            // 
            // FormSelectGroup
            // 
            this.ClientSize = new System.Drawing.Size(739, 349);
            this.Name = "FormSelectGroup";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
