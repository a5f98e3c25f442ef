/*
 * Customizes a generic user search form: the constructor builds the designer controls, hands
 * ucFindUsers1 to the base as its finder, routes its found-changed event to the base handler and
 * sets the view command. The new button runs a user-creation command owned by this form, and
 * ChangeShowHeader relabels the result grid after the base has set it up.
 */
using System;
using System.Windows.Forms;
using JALNENIA.DMN;

namespace JALNENIA.Forms
{
    public partial class FormFindUsers:FormFindBase
    {
        public FormFindUsers()
        {
            // Must run first, since ucFindUsers1 is created here and used on the next lines.
            InitializeComponent();
            this.UCFind = ucFindUsers1;
            ucFindUsers1.OnFoundChanged += new FoundChangedHandler(base.DoOnFoundChanged);
            // Opening a row uses UsersViewCommand.
            this.ViewCommand = new UsersViewCommand();
        }

        /// <summary>
        /// Designer components are released only on explicit disposal, then the base form cleans up
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The command runs with this search form as its Owner.
            UsersNewCommand command = new  UsersNewCommand();
            command.Owner = this;
            command.Run();
        }

        protected override void ChangeShowHeader(string tableName)
        {
            // The base header setup runs first, then this switch overrides it; names are lowered,
            // so matching ignores case.
            base.ChangeShowHeader(tableName);       
            string colName;
            // Each kept column is made read-only, so results can be viewed but not edited in the
            // grid.
            for (int i = 0; i < this.dgResult.Columns.Count; i++)
            {
                colName = dgResult.Columns[i].Name.ToLower();
                switch (colName)
                {
                    case "code":
                        this.dgResult.Columns[i].HeaderText = "账户";
                        this.dgResult.Columns[i].ReadOnly = true;
                        break;
                    case "cname":
                        this.dgResult.Columns[i].HeaderText = "姓名";
                        this.dgResult.Columns[i].ReadOnly = true;
                        break;
                    case "company":
                        this.dgResult.Columns[i].HeaderText = "企业名称";
                        this.dgResult.Columns[i].ReadOnly = true;
                        // Only the company column gets a fixed width; the other columns keep
                        // whatever the base setup gave them.
                        this.dgResult.Columns[i].Width = 250;
                        break;
                    case "companycode":
                        this.dgResult.Columns[i].HeaderText = "企业编号";
                        this.dgResult.Columns[i].ReadOnly = true;
                        break;
                    default:
                        // Only code, cname, company and companycode stay visible; every other
                        // result column is hidden.
                        this.dgResult.Columns[i].Visible = false; 
                        break;
                }
            }
        }
    }
}
