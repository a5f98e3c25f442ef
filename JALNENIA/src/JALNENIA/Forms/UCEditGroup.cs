/*
 * Edit panel for one group record. It has items for the name, a hidden parent group, a remark and
 * a sort value, each limited by its regex. BindData loads a group by id, or only records a foreign
 * key, and then fills the items. GetData builds a new DMNGroup from the items. ChangedAction
 * switches all four items between read-only and editable, and Clear empties them. A new record
 * gets its PK from CommonSrv.GetID in AddInit.
 */
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;
using AldaRia.Dal;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JALNENIA.Forms
{
    public class UCEditGroup : UCEditBase, Base.IUCEdit
    {
        private AldaRia.Forms.UCDataItem ucGroup_name;
        private AldaRia.Forms.UCDataItem ucParentgroup;
        private AldaRia.Forms.UCDataItem ucBz;
        private AldaRia.Forms.UCDataItem ucSort;
        private System.Windows.Forms.GroupBox gbClient;
        private System.ComponentModel.IContainer components = null;

        public UCEditGroup()
        {
            InitializeComponent();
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要 
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucGroup_name = new AldaRia.Forms.UCDataItem();
            this.ucParentgroup = new AldaRia.Forms.UCDataItem();
            this.ucBz = new AldaRia.Forms.UCDataItem();
            this.ucSort = new AldaRia.Forms.UCDataItem();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucGroup_name
            // 
            this.ucGroup_name.AutoValidated = true;
            this.ucGroup_name.DataSource = null;
            this.ucGroup_name.DefaultText = "";
            this.ucGroup_name.Empty = false;
            this.ucGroup_name.LabelText = "组名";
            this.ucGroup_name.LabelWidth = 30;
            this.ucGroup_name.Location = new System.Drawing.Point(20, 23);
            this.ucGroup_name.Name = "ucGroup_name";
            this.ucGroup_name.ReadOnly = false;
            this.ucGroup_name.RegexMessage = "组名输入无效，请重新输入！\r\n长度在50内！";
            this.ucGroup_name.RegexText = "^[\\s\\S]{0,50}$";
            this.ucGroup_name.Size = new System.Drawing.Size(178, 21);
            this.ucGroup_name.TabIndex = 1;
            this.ucGroup_name.Value = "";
            // 
            // ucParentgroup
            // 
            this.ucParentgroup.AutoValidated = true;
            this.ucParentgroup.DataSource = null;
            this.ucParentgroup.DefaultText = "";
            this.ucParentgroup.Empty = false;
            this.ucParentgroup.LabelText = "上级分组";
            this.ucParentgroup.LabelWidth = 54;
            this.ucParentgroup.Location = new System.Drawing.Point(400, 20);
            this.ucParentgroup.Name = "ucParentgroup";
            this.ucParentgroup.ReadOnly = false;
            this.ucParentgroup.RegexMessage = "上级分组输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentgroup.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentgroup.Size = new System.Drawing.Size(178, 21);
            this.ucParentgroup.TabIndex = 2;
            this.ucParentgroup.Value = "";
            this.ucParentgroup.Visible = false;
            // 
            // ucBz
            // 
            this.ucBz.AutoValidated = true;
            this.ucBz.DataSource = null;
            this.ucBz.DefaultText = "";
            this.ucBz.Empty = true;
            this.ucBz.LabelText = "备注";
            this.ucBz.LabelWidth = 30;
            this.ucBz.Location = new System.Drawing.Point(20, 50);
            this.ucBz.Name = "ucBz";
            this.ucBz.ReadOnly = false;
            this.ucBz.RegexMessage = "备注输入无效，请重新输入！\r\n长度在50内！";
            this.ucBz.RegexText = "^[\\s\\S]{0,50}$";
            this.ucBz.Size = new System.Drawing.Size(558, 21);
            this.ucBz.TabIndex = 3;
            this.ucBz.Value = "";
            // 
            // ucSort
            // 
            this.ucSort.AutoValidated = true;
            this.ucSort.DataSource = null;
            this.ucSort.DefaultText = "";
            this.ucSort.Empty = false;
            this.ucSort.LabelText = "排序值";
            this.ucSort.LabelWidth = 42;
            this.ucSort.Location = new System.Drawing.Point(216, 23);
            this.ucSort.Name = "ucSort";
            this.ucSort.ReadOnly = false;
            this.ucSort.RegexMessage = "排序值输入无效，必须为数字,请重新输入！";
            this.ucSort.RegexText = "^\\d+$";
            this.ucSort.Size = new System.Drawing.Size(178, 21);
            this.ucSort.TabIndex = 4;
            this.ucSort.Value = "";
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucGroup_name);
            this.gbClient.Controls.Add(this.ucParentgroup);
            this.gbClient.Controls.Add(this.ucBz);
            this.gbClient.Controls.Add(this.ucSort);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 90);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "用户分组";
            // 
            // UCEditGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditGroup";
            this.Size = new System.Drawing.Size(595, 90);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public override void AddInit()
        {
            base.AddInit();
            // Assigned after base.AddInit has run, so the new key is the last value written to PK.
            PK = SRV.CommonSrv.GetID();
        }

        #region IUCEdit 成员

        public void BindData(string Id)
        {
            DMNGroup dtGroup = null;
            // In PK mode the id is the group's own key and the record is loaded. Otherwise the id
            // is stored as FK and dtGroup stays null, so the overload below sets HasData to false.
            if (PKBindMode)
            {
                PK = Id;
                dtGroup = new DMNGroup();
                dtGroup.Id = PK;
                // The cast with as gives null when the loaded object is not a DMNGroup, which also
                // ends with HasData false.
                dtGroup = CommonSrv.LoadEntity(dtGroup) as DMNGroup;
            }
            else
            {
                FK = Id;
            }

            BindData(dtGroup);
        }

        public override void BindData(IDMNBase dmn)
        {
            base.BindData(dmn);
            DMNGroup dw = dmn as DMNGroup;
            if (dw != null)
            {
                HasData = true;
                ucGroup_name.Text = dw.Group_name;
                ucParentgroup.Text = dw.Parentgroup;
                ucBz.Text = dw.Bz;
                // Sort is shown as plain digits: 12 becomes "12", which passes ucSort's ^\d+$
                // check, while -1 becomes "-1", which does not.
                ucSort.Text = dw.Sort.ToString();
            }
            else
            {
                HasData = false;
            }
        }

        public IIdentifiedBase GetData()
        {
            DMNGroup dw = new DMNGroup();
            // A fresh Guid is used only when PK is null or empty; otherwise AddInit or BindData
            // has already supplied the key.
            dw.Id = string.IsNullOrEmpty(PK) ? Guid.NewGuid().ToString() : PK;
            dw.Group_name = ucGroup_name.Text;
            dw.Parentgroup = ucParentgroup.Text;
            dw.Bz = ucBz.Text;
            // int.Parse throws when the text is not an int, for example empty text or
            // "3000000000", which is beyond int range. The sort item must therefore hold valid
            // digits before GetData is called.
            dw.Sort =int.Parse(ucSort.Text);

            return dw;
        }

        #endregion

        public void Clear()
        {
            ucGroup_name.Clear();

            ucParentgroup.Clear();

            ucBz.Clear();

            ucSort.Clear();

        }
        /// <summary>
        /// Behaves the same as Clear, because this panel has no foreign-key item to keep.
        /// </summary>
        public void ClearButFK() { Clear(); }

        protected override void ChangedAction(bool readOnly)
        {
            ucGroup_name.ReadOnly = readOnly;

            ucParentgroup.ReadOnly = readOnly;

            ucBz.ReadOnly = readOnly;

            ucSort.ReadOnly = readOnly;

        }

        /// <summary>
        /// This panel has no lookup lists to load.
        /// </summary>
        public virtual void InitData()
        {
        }
    }
}
