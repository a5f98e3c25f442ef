/*
 * Builds a permission editor from rows of rights: each distinct right_name within a right_group
 * becomes a UCEditRight, a group box of check boxes, and these are placed two per row on a parent
 * control. The public static AddRight selects and sorts the rows and hands each name's rows to the
 * private AddRight, which creates and sizes one control; ChangeWidth then gives both controls in a
 * row the same height. BindRightData ticks the check boxes that match the role's stored rights and
 * sets each control's FK. GetList reads FK to turn the check boxes back into role-right records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Base.Forms;
using EvnoLix.Common;
using EvnoLix.Common.DMN;
using EvnoLix.Common.SRV;

namespace EvnoLix.Forms.Controls
{
    public class UCEditRight : UCAjEditBase, IAJUCEdit
    {
        public UCEditRight()
        {
            InitializeComponent();
        }
        /// <summary>
        /// roleId is kept in FK, which GetList copies into every record it returns.
        /// </summary>
        public UCEditRight(string roleId)
        {
            InitializeComponent();
            FK = roleId;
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
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // gbClient
            // 
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 90);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "用户分组";
            // 
            // UCEditRight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditRight";
            this.Size = new System.Drawing.Size(595, 90);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbClient;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Backing value for Text; it starts empty, so Text reads "" until set, even though the
        /// group box shows its designer caption.
        /// </summary>
        private string _text = "";
        public override void AddInit()
        {
            base.AddInit();
        }

        public void BindData(string Id)
        {
            return;
        }

        public void BindData(DMNBase dmn)
        {
            return;
        }

        public DMNBase GetData()
        {
            // Returns a new, empty DMNGroup; nothing is read from the check boxes here.
            DMNGroup vm = new DMNGroup();
            return vm;
        }

        public List<DMNBase> GetList()
        {
            List<DMNBase> list = new List<DMNBase>();
            // Walks only the direct children of gbClient and yields one DMNRole_Right per check
            // box, skipping any other control.
            foreach (Control c in gbClient.Controls)
            {
                CheckBox chk = c as CheckBox;
                if (chk == null)
                    continue;

                DMNRole_Right role_Right = new DMNRole_Right();
                role_Right.Role_id = FK;
                // Expects each check box's Tag to be a DataRow whose right_id holds an int; a
                // missing Tag or a value of another type makes this line throw.
                role_Right.Right_id = (int)(c.Tag as DataRow)["right_id"];
                list.Add(role_Right);
            }
            return list;
        }

        public void Clear()
        {
            return;
        }

        protected override void ChangedAction(bool readOnly)
        {
        }

        public virtual void InitData()
        {
            return;
        }

        #region GroupBox的文本

        /// <summary>
        /// Setting Text updates both the stored value and the group box caption; BindRightData
        /// compares this value with right_name, so it must hold the right's name.
        /// </summary>
        public override string Text
        {
            set 
            { 
                _text = value;
                gbClient.Text = value;
            }
            get { return _text; }
        }
        #endregion
        #region 添加权限显示, 分组operator \ right_group显示使用之
        /// <summary>
        /// Returns the total pixel height used: with null data it adds nothing and returns 200, and
        /// with no matching rows it returns the 40 reported by the private AddRight.
        /// </summary>
        public static int AddRight(DataTable data, Control con, DataRow row, string roleId)
        {
            int height = 0;
            if (data == null)
                return 200;
            // The grouping below needs all rows with the same right_name to be adjacent, which
            // this sort gives only when those rows also share the same right_sort.
            DataRow[] selRows = data.Select( string.Format(
                "right_group = '{0}'", row["right_group"]), "right_sort, right_name");

            // Once the first name is seen, listCount equals the number of controls placed plus
            // one, and its parity decides when a row of two is complete.
            int listCount = 0;
            int left = 0;

            List<DataRow> list = new List<DataRow>();
            string curName = null;
            int top = 0;
            int right = 400;
            int conTmpWidth = 400;
            List<UCEditRight> ucList = new List<UCEditRight>();
            foreach(DataRow selRow in selRows)
            {
                // A new right_name closes the previous name's rows: they become a control at the
                // current left and top, and the next column starts conTmpWidth further right.
                if (selRow["right_name"].ToString() != curName)
                {
                    if (listCount > 0)
                    {
                        height = Math.Max(AddRight(ucList, con, list, left, top, right, conTmpWidth), height);
                        listCount ++;
                        if (listCount > 0)
                        {
                            left = left + conTmpWidth;
                            right += conTmpWidth;
                        }
                    }
                        
                    if ( listCount == 0 ) listCount ++;
                    
                    // Example with names A, B, C: A goes at left 10 and B at 410 on the same top;
                    // when C starts, listCount is 3, so A and B get the taller of their heights,
                    // top grows by it and C begins again at left 10.
                    if ( (listCount - 1) % 2 == 0 )
                    {
                        ChangeWidth(ucList, height);
                        top += height;
                        left = 10; right = 400;
                        height = 0;
                        ucList.Clear();
                    }
                    list.Clear();
                    curName = selRow["right_name"].ToString();
                }
                list.Add(selRow);
            }
            // Places the last name's rows, which the loop never reaches because it creates a
            // control only when the name changes.
            height = Math.Max(AddRight(ucList, con, list, left, top, right, conTmpWidth), height);
            ChangeWidth(ucList, height) ;
            // The last row's height is always added, whether it holds one group or two.
            int result = top + height;

            // Runs over every UCEditRight already in con, not only the ones added by this call.
            BindRightData(con, roleId);

            return result;
        }

        /// <summary>
        /// 添加权限显示函数也有width函数，为下面调用函数;
        /// 需要添加的权限分组:当前的Group,需要添加的右权限集合,起始点，区域（长宽)
        /// 返回值是占用地对象的高度
        /// </summary>
        /// <param name="con"></param>
        /// <param name="list"></param>
        /// <param name="xMin"></param>
        /// <param name="yMin"></param>
        /// <param name="xMax"></param>
        /// <param name="yMax"></param>
        /// <returns></returns>
        private static int AddRight(List<UCEditRight> conList, Control con, List<DataRow> list, 
            int xMin, int yMin, int xMax, int conWidth)
        {
            // An empty list adds no control, but 40 is still returned as its height.
            if (list.Count <= 0)
                return 40;
            UCEditRight ucOperator = new UCEditRight();
            ucOperator.Text = list[0]["right_name"].ToString();
            con.Controls.Add(ucOperator);
            ucOperator.Width = conWidth;

            // 40 is a placeholder until BindCheckBox returns the height its check boxes need; that
            // becomes the final height unless ChangeWidth raises it to match the other control in
            // the row.
            ucOperator.Height = 40;
            ucOperator.Left = xMin;
            ucOperator.Top = yMin;

            ucOperator.Height = UCGUIHelper.BindCheckBox(ucOperator.gbClient, list, 10, 15,30,25,xMax, "right_operator");
            conList.Add(ucOperator);
            return ucOperator.Height;
        }

        //选中已经绑定的权限
        private static void BindRightData(Control con, string roleId)
        {
            // Single quotes in roleId are doubled and null becomes an empty string before it goes
            // into the query.
            DataTable ti1 = CommonSrv.ExecuteQuery(string.Format(
                "select * from v_aj2_role_rights where role_id = '{0}'", (roleId ?? "").Replace("'", "''")));
            foreach (Control ucOperator in con.Controls)
            {
                UCEditRight tmp = ucOperator as UCEditRight;
                if (ucOperator == null || tmp == null) continue;
                tmp.FK = roleId;
                foreach (Control chk in tmp.gbClient.Controls)
                {
                    CheckBox chkCon = chk as CheckBox;
                    if (chkCon == null) continue;
                    // A box is checked only when the role has a row whose right_name equals the
                    // control's Text and whose right_operator equals the box's caption; every
                    // other box is unchecked.
                    chkCon.Checked = ti1.Select(string.Format(
                        "right_name = '{0}' and right_operator = '{1}'", tmp.Text, chkCon.Text)).Length > 0;
                }
            }
        }

        //隐藏容器内的所有控件
        private static void HideRight(Control conParent)
        {
            // Hides each direct child; deeper controls keep their own Visible value but do not
            // show while their parent is hidden.
            foreach (Control tmp in conParent.Controls)
            {
                tmp.Visible = false;
            }
        }

        /// <summary>
        /// Despite its name, only the height changes: every control of one layout row gets the same
        /// height, and widths stay as they are.
        /// </summary>
        private static void ChangeWidth(List<UCEditRight> list, int height)
        {
            foreach (UCEditRight ucOperator in list)
            {
                ucOperator.Height = height;
            }
        }
        #endregion

    }
}
