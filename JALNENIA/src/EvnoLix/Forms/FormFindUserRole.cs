/*
 * Defines a search window on FormFindBase, titled for user roles, whose designer setup sets the
 * view it queries through FindName. Extra SQL conditions assigned through AddWhere are also copied
 * into the embedded UCFind control's own condition list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Base;
using Base.Forms;
using JALNENIA.Forms;
using EvnoLix.Common;
using EvnoLix.Common.SRV;
using ICSharpCode.Core;

namespace EvnoLix.Forms
{
    /// <summary>
    /// 用户角色
    /// </summary>
    public class FormFindUserRole : FormFindBase
    {
        #region 初始化
        ///<summary>
        ///Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        public FormFindUserRole() {
            // InitializeComponent runs before the handler is attached, so FindName and the titles
            // are set when construction finishes; dgResult is inherited from the base form.
            InitializeComponent();
            dgResult.DoubleClick+=new System.EventHandler(dgResult_DoubleClick);
        }

        private void dgResult_DoubleClick(object sender,System.EventArgs e) {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Owned components are released only on explicit disposal; the base form then disposes
            // its own part in either case.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // FormFindUserRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,12F);
            this.ClientSize = new System.Drawing.Size(808,452);
            this.FindName = "v_aj_sckb_all";
            this.Name = "FormFindUserRole";
            this.TabText = "用户角色";
            this.Text = "用户角色";
            this.Title = "用户角色";
            this.ToolTipText = "用户角色";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region

        ///<summary>
        /// 附加SQL条件
        ///</summary>
        public override string AddWhere {
            set {
                // The base setter runs first; UCFind's list is then cleared and refilled from
                // AddWhereList, so a repeated assignment replaces the control's conditions instead
                // of appending duplicates.
                base.AddWhere = value;
                UCFind.AddWhere.Clear();
                UCFind.AddWhere.AddRange(AddWhereList);
            }
        }
        #endregion
    }
}
