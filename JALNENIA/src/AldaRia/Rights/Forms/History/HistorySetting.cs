/*
 * Maintains the HolidaySetting table of rest days from a grid form. The Load event and every add
 * or delete path finish by calling GetALLRecord, which rebinds the grid to the current year's
 * rows. Rows are added one at a time from the date picker and remark box, or in bulk as every
 * Saturday and Sunday for twenty calendar years starting on January 1 of the current year. Deletes
 * remove the selected row or the whole table, and all database work goes through CommonSrv.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JALNENIA.SRV;
using AldaRia.Dal;

namespace AldaRia.Rights.Forms.History
{
    public partial class HistorySetting : JALNENIA.Forms.FormDoc
    {
        public HistorySetting()
        {
            InitializeComponent();
        }

        private void btnAdd20_Click(object sender, EventArgs e)
        {
            //20年的周六日期
            ArrayList sj = new ArrayList();

            // The range runs from January 1 of this year to December 31 nineteen years later, i.e.
            // twenty full calendar years.
            DateTime kssj = DateTime.Parse( DateTime.Now.ToString("yyyy-01-01"));
            DateTime jssj = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01"));
            jssj = jssj.AddYears(20);
            jssj = jssj.AddDays(-1);

            string strcircle = string.Empty;
            DayOfWeek doy = DayOfWeek.Saturday;

            while (kssj <= jssj)
            {

                int i = 1;
                // strcircle stays "Saturday" after the first match, so this search runs only on
                // the first pass; it steps a day before checking, e.g. if January 1 is a Wednesday
                // it stops on January 4, giving the pair January 4 and 5.
                while (strcircle != "Saturday")
                {
                    kssj = kssj.AddDays(1);
                    doy = kssj.DayOfWeek;
                    strcircle =  doy.ToString();
                }

                DateTime fsj = kssj.AddDays(1);
                DateTime zsj = kssj;

                sj.Add(zsj);
                sj.Add(fsj);
                // i is always 1, so each later pass jumps straight to the next Saturday.
                kssj = kssj.AddDays(7 * i);
            }
             for (int j=0; j < sj.Count; j++)
             {

                 // The parts come from the non-padded yyyy-M-d text, so a month is stored as "3"
                 // rather than "03".
                 string yjsj = Convert.ToDateTime(sj[j]).ToString("yyyy-M-d");
                 string[] sjz = yjsj.Split('-');//进行日期年月日的分割功能

                 string year = sjz[0];  //获取添加日期的年份
                 string month = sjz[1];  //获取添加日期的月份
                 string day = sjz[2];  //获取添加日期的几号

                 // HolidayDate receives the DateTime's default culture-formatted text, and Remark
                 // is 1 for these generated weekend rows.
                 string sql = "insert into HolidaySetting (HolidayYear,HolidayMonth,HolidayDay,HolidayDate,Remark) " +
                 "values('" + year.ToString() + "','" + month + "','" + day + "','" + sj[j] + "',1)";

                 CommonSrv.ExecuteNonQuery(sql);
             }
               
             MessageBox.Show("添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
             GetALLRecord();
        }
        /// <summary>
        /// 获取所有记录
        /// </summary>
        private void GetALLRecord()
        {
            // Only rows whose HolidayYear equals the current year are shown, so later years added
            // by the twenty-year button do not appear in the grid.
            string selectsql = "select * from HolidaySetting where HolidayYear = '" + DateTime.Now.Year + "' order by Remark desc";

            DataTable dt = CommonSrv.ExecuteQuery(selectsql);
            this.gvRecord.DataSource = dt;

        }

        /// <summary>
        /// 删除指定记录
        /// </summary>
        private void DelRecord()
        {
            // Cell 0 is the 编号 column bound to HolidayID; with no current row or an empty one
            // there is nothing to delete.
            if (gvRecord.CurrentRow == null || gvRecord.CurrentRow.Cells[0].Value == null)
            {
                return;
            }
            string hid = gvRecord.Rows[gvRecord.CurrentRow.Index].Cells[0].Value.ToString();


            string delsql = "delete from HolidaySetting where HolidayID = @HolidayID";

            CommonSrv.ExecuteNonQuery(delsql, new Pair("@HolidayID", hid));

            MessageBox.Show("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            GetALLRecord();

        }

        /// <summary>
        /// 删除全部
        /// </summary>
        private void DelAllRecord()
        {
            // Removes every row across all years, not only the current year shown in the grid.
            string delsql = "delete from HolidaySetting";

            CommonSrv.ExecuteNonQuery(delsql);

            MessageBox.Show("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            GetALLRecord();
        }


        /// <summary>
        /// 添加记录
        /// </summary>
        private void AddRecord()
        {

            DateTime datetime = PubDate.Value;
            string remark =txtRemark.Text;

            // The date parts are inlined as text while the free-text remark goes in as the @Remark
            // parameter; HolidayDate gets the picker value with its time of day, in the default
            // culture format.
            string addsql = "insert into HolidaySetting (HolidayYear,HolidayMonth,HolidayDay,HolidayDate,Remark) values ('" 
                + datetime.Year.ToString() + "','" + datetime.Month.ToString() + "','" +
                datetime.Day.ToString() + "','" + datetime + "',@Remark)";

            CommonSrv.ExecuteNonQuery(addsql, new Pair("@Remark", remark));

            MessageBox.Show("添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            GetALLRecord();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void HistorySetting_Load(object sender, EventArgs e)
        {
            GetALLRecord();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddRecord();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            DelRecord();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DelAllRecord();
        }
    }
}
