/*
 * Shows the stages of a workflow as tabs, each tab hosting an embedded read-only form for one
 * workflow node. BindData(string) or the Load handler resolves a first and a second message id
 * through service lookups. It then removes tab pages depending on whether a second stage exists
 * and on the fbfs value returned for the announcement number. Selecting a tab maps the page name
 * to a node code, and FillInTabPage embeds the form that zbggInfo1.Run1 builds for it. zbggInfo1
 * keeps one static form instance and closes the previous form before creating the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JALNENIA.SRV;
using JALNENIA.WF;
using AldaRia.Forms;
using JALNENIA.Forms;
using Base.Forms;
using BL;
using JALNENIA;
using BL.DMN;
using JALNENIA.DMN;
using ICSharpCode.Core;
using BL.FlowChart;
using BL_ZBTB_BJ.Forms.Controls;

namespace JALNENIA.Forms
{
    public partial class UCWorkflowInfo : UCEditBase, Base.IUCEdit
    {
        /// <summary>
        /// Message id that BindData(string) stores; the Load handler reads it, so it must be set
        /// before the control loads.
        /// </summary>
        public string messageId;
        private TabPage htba;
        private TabPage zbtzs;
        private TabPage zbgs;
        private TabPage zbjg;
        private TabPage fbzgxj;
        private TabPage sczbwj;
        private TabPage rwfs;
        private TabPage zgsc;
        private TabPage zbgg;
        private TabControl tbInfo;
        /// <summary>
        /// Message id used for the zbgg tab; it equals messageId when no second stage exists.
        /// </summary>
        public string messageId_first;
        /// <summary>
        /// Stays null when no second stage is found, and the tab handler then fills nothing except
        /// zbgg.
        /// </summary>
        public string messageId_Second;
        private TabPage jzxfbzbwjxz;
        private TabPage pbzj;
        private TabPage pbjg;
        private TabPage fbfa;

        /// <summary>
        /// Tab control nested inside the fbfa page; it holds the ucEditBJ1 and ucEditFBFA1 editors,
        /// which the Load handler binds.
        /// </summary>
        protected TabControl tabControl1;
        private TabPage tbpBJ;
        protected UCEditBJ ucEditBJ1;
        private TabPage tbpFBFA;
        protected BL.Forms.Controls.UCEditFBFA ucEditFBFA1;
        private System.ComponentModel.IContainer components = null;

        public UCWorkflowInfo()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order comes from the order of Controls.Add on tbInfo, not from TabIndex, so fbfa is
        /// the first page and zbgg the second.
        /// </summary>
        private void InitializeComponent()
        {
            this.htba = new System.Windows.Forms.TabPage();
            this.zbtzs = new System.Windows.Forms.TabPage();
            this.zbgs = new System.Windows.Forms.TabPage();
            this.zbjg = new System.Windows.Forms.TabPage();
            this.fbzgxj = new System.Windows.Forms.TabPage();
            this.sczbwj = new System.Windows.Forms.TabPage();
            this.rwfs = new System.Windows.Forms.TabPage();
            this.zgsc = new System.Windows.Forms.TabPage();
            this.zbgg = new System.Windows.Forms.TabPage();
            this.tbInfo = new System.Windows.Forms.TabControl();
            this.fbfa = new System.Windows.Forms.TabPage();
            this.jzxfbzbwjxz = new System.Windows.Forms.TabPage();
            this.pbzj = new System.Windows.Forms.TabPage();
            this.pbjg = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbpBJ = new System.Windows.Forms.TabPage();
            this.ucEditBJ1 = new BL_ZBTB_BJ.Forms.Controls.UCEditBJ();
            this.tbpFBFA = new System.Windows.Forms.TabPage();
            this.ucEditFBFA1 = new BL.Forms.Controls.UCEditFBFA();
            this.tbInfo.SuspendLayout();
            this.fbfa.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tbpBJ.SuspendLayout();
            this.tbpFBFA.SuspendLayout();
            this.SuspendLayout();
            // 
            // htba
            // 
            this.htba.Location = new System.Drawing.Point(4, 21);
            this.htba.Name = "htba";
            this.htba.Size = new System.Drawing.Size(779, 587);
            this.htba.TabIndex = 11;
            this.htba.Text = "合同备案";
            this.htba.UseVisualStyleBackColor = true;
            // 
            // zbtzs
            // 
            this.zbtzs.Location = new System.Drawing.Point(4, 21);
            this.zbtzs.Name = "zbtzs";
            this.zbtzs.Size = new System.Drawing.Size(779, 587);
            this.zbtzs.TabIndex = 9;
            this.zbtzs.Text = "中标通知书";
            this.zbtzs.UseVisualStyleBackColor = true;
            // 
            // zbgs
            // 
            this.zbgs.Location = new System.Drawing.Point(4, 21);
            this.zbgs.Name = "zbgs";
            this.zbgs.Size = new System.Drawing.Size(779, 587);
            this.zbgs.TabIndex = 8;
            this.zbgs.Text = "中标公示";
            this.zbgs.UseVisualStyleBackColor = true;
            // 
            // zbjg
            // 
            this.zbjg.Location = new System.Drawing.Point(4, 21);
            this.zbjg.Name = "zbjg";
            this.zbjg.Size = new System.Drawing.Size(779, 587);
            this.zbjg.TabIndex = 7;
            this.zbjg.Text = "中标结果";
            this.zbjg.UseVisualStyleBackColor = true;
            // 
            // fbzgxj
            // 
            this.fbzgxj.Location = new System.Drawing.Point(4, 21);
            this.fbzgxj.Name = "fbzgxj";
            this.fbzgxj.Size = new System.Drawing.Size(779, 587);
            this.fbzgxj.TabIndex = 4;
            this.fbzgxj.Text = "最高限价";
            this.fbzgxj.UseVisualStyleBackColor = true;
            // 
            // sczbwj
            // 
            this.sczbwj.Location = new System.Drawing.Point(4, 21);
            this.sczbwj.Name = "sczbwj";
            this.sczbwj.Size = new System.Drawing.Size(779, 587);
            this.sczbwj.TabIndex = 3;
            this.sczbwj.Text = "招标文件";
            this.sczbwj.UseVisualStyleBackColor = true;
            // 
            // rwfs
            // 
            this.rwfs.Location = new System.Drawing.Point(4, 21);
            this.rwfs.Name = "rwfs";
            this.rwfs.Size = new System.Drawing.Size(779, 587);
            this.rwfs.TabIndex = 2;
            this.rwfs.Text = "入围方式";
            this.rwfs.UseVisualStyleBackColor = true;
            // 
            // zgsc
            // 
            this.zgsc.Location = new System.Drawing.Point(4, 21);
            this.zgsc.Name = "zgsc";
            this.zgsc.Size = new System.Drawing.Size(779, 587);
            this.zgsc.TabIndex = 1;
            this.zgsc.Text = "资格审查";
            this.zgsc.UseVisualStyleBackColor = true;
            // 
            // zbgg
            // 
            this.zbgg.Location = new System.Drawing.Point(4, 21);
            this.zbgg.Name = "zbgg";
            this.zbgg.Padding = new System.Windows.Forms.Padding(3);
            this.zbgg.Size = new System.Drawing.Size(779, 587);
            this.zbgg.TabIndex = 0;
            this.zbgg.Text = "招标公告";
            this.zbgg.UseVisualStyleBackColor = true;
            // 
            // tbInfo
            // 
            this.tbInfo.Controls.Add(this.fbfa);
            this.tbInfo.Controls.Add(this.zbgg);
            this.tbInfo.Controls.Add(this.zgsc);
            this.tbInfo.Controls.Add(this.rwfs);
            this.tbInfo.Controls.Add(this.sczbwj);
            this.tbInfo.Controls.Add(this.jzxfbzbwjxz);
            this.tbInfo.Controls.Add(this.fbzgxj);
            this.tbInfo.Controls.Add(this.pbzj);
            this.tbInfo.Controls.Add(this.pbjg);
            this.tbInfo.Controls.Add(this.zbgs);
            this.tbInfo.Controls.Add(this.zbjg);
            this.tbInfo.Controls.Add(this.zbtzs);
            this.tbInfo.Controls.Add(this.htba);
            this.tbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbInfo.Location = new System.Drawing.Point(0, 0);
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.SelectedIndex = 0;
            this.tbInfo.Size = new System.Drawing.Size(787, 612);
            this.tbInfo.TabIndex = 0;
            this.tbInfo.SelectedIndexChanged += new System.EventHandler(this.tbInfo_SelectedIndexChanged);
            // 
            // fbfa
            // 
            this.fbfa.Controls.Add(this.tabControl1);
            this.fbfa.Location = new System.Drawing.Point(4, 21);
            this.fbfa.Name = "fbfa";
            this.fbfa.Size = new System.Drawing.Size(779, 587);
            this.fbfa.TabIndex = 15;
            this.fbfa.Text = "发包方案";
            this.fbfa.UseVisualStyleBackColor = true;
            // 
            // jzxfbzbwjxz
            // 
            this.jzxfbzbwjxz.Location = new System.Drawing.Point(4, 21);
            this.jzxfbzbwjxz.Name = "jzxfbzbwjxz";
            this.jzxfbzbwjxz.Size = new System.Drawing.Size(779, 587);
            this.jzxfbzbwjxz.TabIndex = 12;
            this.jzxfbzbwjxz.Text = "投标文件";
            this.jzxfbzbwjxz.UseVisualStyleBackColor = true;
            // 
            // pbzj
            // 
            this.pbzj.Location = new System.Drawing.Point(4, 21);
            this.pbzj.Name = "pbzj";
            this.pbzj.Size = new System.Drawing.Size(779, 587);
            this.pbzj.TabIndex = 13;
            this.pbzj.Text = "评标专家";
            this.pbzj.UseVisualStyleBackColor = true;
            // 
            // pbjg
            // 
            this.pbjg.Location = new System.Drawing.Point(4, 21);
            this.pbjg.Name = "pbjg";
            this.pbjg.Size = new System.Drawing.Size(779, 587);
            this.pbjg.TabIndex = 14;
            this.pbjg.Text = "评标结果";
            this.pbjg.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbpBJ);
            this.tabControl1.Controls.Add(this.tbpFBFA);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(779, 587);
            this.tabControl1.TabIndex = 1;
            // 
            // tbpBJ
            // 
            this.tbpBJ.Controls.Add(this.ucEditBJ1);
            this.tbpBJ.Location = new System.Drawing.Point(4, 21);
            this.tbpBJ.Name = "tbpBJ";
            this.tbpBJ.Padding = new System.Windows.Forms.Padding(3);
            this.tbpBJ.Size = new System.Drawing.Size(771, 562);
            this.tbpBJ.TabIndex = 0;
            this.tbpBJ.Text = "发包方案";
            this.tbpBJ.UseVisualStyleBackColor = true;
            // 
            // ucEditBJ1
            // 
            this.ucEditBJ1.Action = Base.Forms.LZDataAction.None;
            this.ucEditBJ1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEditBJ1.FK = "";
            this.ucEditBJ1.HasData = false;
            this.ucEditBJ1.Location = new System.Drawing.Point(3, 3);
            this.ucEditBJ1.Name = "ucEditBJ1";
            this.ucEditBJ1.PK = "";
            this.ucEditBJ1.PKBindMode = false;
            this.ucEditBJ1.SAction = "Add";
            this.ucEditBJ1.Size = new System.Drawing.Size(765, 556);
            this.ucEditBJ1.State = "0";
            this.ucEditBJ1.TabIndex = 0;
            // 
            // tbpFBFA
            // 
            this.tbpFBFA.AutoScroll = true;
            this.tbpFBFA.Controls.Add(this.ucEditFBFA1);
            this.tbpFBFA.Location = new System.Drawing.Point(4, 21);
            this.tbpFBFA.Name = "tbpFBFA";
            this.tbpFBFA.Padding = new System.Windows.Forms.Padding(3);
            this.tbpFBFA.Size = new System.Drawing.Size(771, 562);
            this.tbpFBFA.TabIndex = 1;
            this.tbpFBFA.Text = "发包标段信息";
            this.tbpFBFA.UseVisualStyleBackColor = true;
            // 
            // ucEditFBFA1
            // 
            this.ucEditFBFA1.Action = Base.Forms.LZDataAction.None;
            this.ucEditFBFA1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucEditFBFA1.FK = "";
            this.ucEditFBFA1.HasData = false;
            this.ucEditFBFA1.Location = new System.Drawing.Point(3, 3);
            this.ucEditFBFA1.Name = "ucEditFBFA1";
            this.ucEditFBFA1.PK = "";
            this.ucEditFBFA1.PKBindMode = false;
            this.ucEditFBFA1.SAction = "Add";
            this.ucEditFBFA1.Size = new System.Drawing.Size(765, 275);
            this.ucEditFBFA1.State = "0";
            this.ucEditFBFA1.TabIndex = 0;
            // 
            // UCWorkflowInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbInfo);
            this.Name = "UCWorkflowInfo";
            this.Size = new System.Drawing.Size(787, 612);
            this.Load += new System.EventHandler(this.UCWorkflowInfo_Load);
            this.tbInfo.ResumeLayout(false);
            this.fbfa.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tbpBJ.ResumeLayout(false);
            this.tbpFBFA.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public override void AddInit()
        {
            base.AddInit();
        }
        #region IUCEdit 成员

        /// <summary>
        /// A null announcement number means there is no second stage, so only fbfa and zbgg are
        /// kept. Otherwise the first message id is resolved from the number and fbfs picks the
        /// tabs. For example, "竞争性发包" removes zgsc, rwfs, sczbwj and fbzgxj but keeps jzxfbzbwjxz.
        /// "邀请招标" removes zgsc, rwfs and jzxfbzbwjxz. Any other value removes only jzxfbzbwjxz.
        /// </summary>
        public void BindData(string Id)
        {
            messageId = Id;

            string ggbh = "";

            //计算公告号，竞争性谈判备案时才有
            ggbh = JALNENIA.SRV.SRVWorkFlowInfo.GetGgbhBYMessageId_Second(messageId);
            // Only null counts as missing here; an empty string takes the second-stage branch,
            // unlike Load, which uses IsNullOrEmpty.
            if (ggbh == null)//不存在公告备案公告号
            {
                this.messageId_first = messageId;
                this.tbInfo.TabPages.Remove(this.zgsc);
                this.tbInfo.TabPages.Remove(this.rwfs);
                this.tbInfo.TabPages.Remove(this.sczbwj);
                this.tbInfo.TabPages.Remove(this.fbzgxj);
                this.tbInfo.TabPages.Remove(this.jzxfbzbwjxz);
                this.tbInfo.TabPages.Remove(this.pbzj);
                this.tbInfo.TabPages.Remove(this.pbjg);
                this.tbInfo.TabPages.Remove(this.zbjg);
                this.tbInfo.TabPages.Remove(this.zbgs);
                this.tbInfo.TabPages.Remove(this.zbtzs);
                this.tbInfo.TabPages.Remove(this.htba);
            }
            else
            {
                ggbh = JALNENIA.SRV.SRVWorkFlowInfo.GetGgbhBYMessageId_Second(messageId);
                messageId_first = JALNENIA.SRV.SRVWorkFlowInfo.GetMessageIdByGgbh(ggbh);
                messageId_Second = messageId;
                ggbh = JALNENIA.SRV.SRVWorkFlowInfo.GetGgbhBYMessageId_Second(messageId_Second);


                string fbfs = JALNENIA.SRV.SRVWorkFlowInfo.GetFbfsByGgbh(ggbh);

                switch (fbfs)
                {
                    case "竞争性发包":
                        this.tbInfo.TabPages.Remove(this.zgsc);
                        this.tbInfo.TabPages.Remove(this.rwfs);
                        this.tbInfo.TabPages.Remove(this.sczbwj);
                        this.tbInfo.TabPages.Remove(this.fbzgxj);
                        break;
                    case "邀请招标":
                        this.tbInfo.TabPages.Remove(this.zgsc);
                        this.tbInfo.TabPages.Remove(this.rwfs);
                        this.tbInfo.TabPages.Remove(this.jzxfbzbwjxz);
                        break;
                    default:
                        this.tbInfo.TabPages.Remove(this.jzxfbzbwjxz);
                        break;
                }
            }

            FormWait.EndWait();
            // The zbgg page is filled straight away instead of waiting for the user to select it.
            FillInTabPage(JALNENIA.SRV.SRVWorkFlowInfo.GetFirstNode(messageId_first), zbgg, messageId_first);
        }

        /// <summary>
        /// Accepts only a DMNDictionary, stores it in Tag and marks it loaded. Any other type, or
        /// null, sets HasData to false and leaves Tag as it was.
        /// </summary>
        public void BindData(IDMNNamedBase dmn)
        {
            DMNDictionary dict = dmn as DMNDictionary;
            if (dict != null)
            {
                HasData = true;
                PK = dmn.Id;
                dict.HasLoaded = true;
                this.Tag = dict;
            }
            else
                HasData = false;
        }

        /// <summary>
        /// When Data is null, an empty DMNDictionary is put into Tag first. The result is Data cast
        /// to DMNDictionary, which is null if Data holds another type, and HasChanged is reset.
        /// </summary>
        public IIdentifiedBase GetData()
        {
            if (this.Data == null)
            {
                this.Tag = new DMNDictionary();
            }
            DMNDictionary dict = Data as DMNDictionary;
            HasChanged = false;
            return dict;
        }

        /// <summary>
        /// The members below are empty bodies that satisfy the edit interface.
        /// </summary>
        public void Clear()
        { }

        public void ClearButFK()
        {
        }

        protected override void ChangedAction(bool readOnly)
        {
        }

        public virtual void InitData()
        {
        }


        #endregion

        /// <summary>
        /// A null node code returns without touching the page. Otherwise zbggInfo1 builds the
        /// node's form and it is embedded as a borderless child filling the page. On the zbgg page
        /// the form's IsVisible(false) is called first.
        /// </summary>
        public void FillInTabPage(string nodeName, TabPage tabPageName, string msgid)
        {
            if (nodeName == null)
                return;
            zbggInfo1 cmd = new zbggInfo1(msgid, nodeName);
            FormEditExBase wf = cmd.Run1() as FormEditExBase;
            if (tabPageName.Name == "zbgg")
                wf.IsVisible(false);
            // A form must stop being top-level before it can be added to another control's
            // Controls collection; WinForms throws otherwise.
            wf.TopLevel = false;
            wf.Dock = DockStyle.Fill;
            wf.FormBorderStyle = FormBorderStyle.None;
            tabPageName.Controls.Add(wf);
            wf.Show();

        }

        /// <summary>
        /// The caption of a tab is what gets passed as name, so the service resolves the node code
        /// from the visible tab text together with the message id.
        /// </summary>
        public string GetCode(string name, string msgId)
        {
            return JALNENIA.SRV.SRVWorkFlowInfo.GetNodeCode(name, msgId);
        }

        /// <summary>
        /// Pages are matched by their lower-cased Name, while the node lookup uses each page's
        /// Text, so renaming a caption changes which node is found. Every page except zbgg needs
        /// messageId_Second and returns silently without it.
        /// </summary>
        private void tbInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tbInfo.TabPages[tbInfo.SelectedIndex].Name.ToLower())
            {
                case "zbgg":
                    FillInTabPage(JALNENIA.SRV.SRVWorkFlowInfo.GetFirstNode(messageId_first), zbgg, messageId_first);
                    break;
                case "zgsc":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(zgsc.Text, messageId_Second), zgsc, messageId_Second);
                    break;
                case "rwfs":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(rwfs.Text, messageId_Second), rwfs, messageId_Second);
                    break;
                case "sczbwj":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(sczbwj.Text, messageId_Second), sczbwj, messageId_Second);
                    break;
                case "fbzgxj":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(fbzgxj.Text, messageId_Second), fbzgxj, messageId_Second);
                    break;
                case "jzxfbzbwjxz":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(jzxfbzbwjxz.Text, messageId_Second), jzxfbzbwjxz, messageId_Second);
                    break;
                case "pbzj":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(pbzj.Text, messageId_Second), pbzj, messageId_Second);
                    break;
                case "pbjg":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(pbjg.Text, messageId_Second), pbjg, messageId_Second);
                    break;
                case "zbjg":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(zbjg.Text, messageId_Second), zbjg, messageId_Second);
                    break;
                case "zbgs":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(zbgs.Text, messageId_Second), zbgs, messageId_Second);
                    break;
                case "zbtzs":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(zbtzs.Text, messageId_Second), zbtzs, messageId_Second);
                    break;
                case "htba":
                    if (messageId_Second == null)
                        return;
                    FillInTabPage(GetCode(htba.Text, messageId_Second), htba, messageId_Second);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A null or empty lookup result returns early, leaving every tab in place and no form
        /// embedded. Otherwise the result is split on commas. For example, "A,B,C" gives
        /// messageId_first "A", announcement number "B" and bjbh "C". A result with fewer than
        /// three parts throws IndexOutOfRangeException.
        /// </summary>
        private void UCWorkflowInfo_Load(object sender, EventArgs e)
        {
            string gh = "";
            string gs = "";
            gh = SRVCode.GetGGBHByMessageId(messageId);
            if (string.IsNullOrEmpty(gh))
                return;
            string[] gg = gh.Split(',');
            gh = gg[1];
            // An empty first field plays the role of the null announcement number in
            // BindData(string), and the same tabs are removed.
            if (string.IsNullOrEmpty(gg[0]))
            {
                this.messageId_first = messageId;
                this.tbInfo.TabPages.Remove(this.zgsc);
                this.tbInfo.TabPages.Remove(this.rwfs);
                this.tbInfo.TabPages.Remove(this.sczbwj);
                this.tbInfo.TabPages.Remove(this.fbzgxj);
                this.tbInfo.TabPages.Remove(this.jzxfbzbwjxz);
                this.tbInfo.TabPages.Remove(this.pbzj);
                this.tbInfo.TabPages.Remove(this.pbjg);
                this.tbInfo.TabPages.Remove(this.zbjg);
                this.tbInfo.TabPages.Remove(this.zbgs);
                this.tbInfo.TabPages.Remove(this.zbtzs);
                this.tbInfo.TabPages.Remove(this.htba);
            }
            else
            {
                messageId_first = gg[0].ToString();

                messageId_Second = messageId;
                // The tab choice below mirrors BindData(string), but fbfs is looked up from the
                // second comma field.
                gs = JALNENIA.SRV.SRVWorkFlowInfo.GetFbfsByGgbh(gh);

                switch (gs)
                {
                    case "竞争性发包":
                        this.tbInfo.TabPages.Remove(this.zgsc);
                        this.tbInfo.TabPages.Remove(this.rwfs);
                        this.tbInfo.TabPages.Remove(this.sczbwj);
                        this.tbInfo.TabPages.Remove(this.fbzgxj);
                        break;
                    case "邀请招标":
                        this.tbInfo.TabPages.Remove(this.zgsc);
                        this.tbInfo.TabPages.Remove(this.rwfs);
                        this.tbInfo.TabPages.Remove(this.jzxfbzbwjxz);
                        break;
                    default:
                        this.tbInfo.TabPages.Remove(this.jzxfbzbwjxz);
                        break;
                }
            }

            // For this one fixed message id, four result tabs are removed as well, on top of the
            // choice above.
            if (messageId == "61d73f44-ed56-432c-9de1-45d255fe9a97")
            {
                this.tbInfo.TabPages.Remove(this.zbtzs);
                this.tbInfo.TabPages.Remove(this.zbgs);
                this.tbInfo.TabPages.Remove(this.zbjg);
                this.tbInfo.TabPages.Remove(this.htba);
            }

            ucEditBJ1.InitData();
            // The third comma field is the bjbh that both nested editors are bound by.
            string bjbh = gg[2].ToString();
            ucEditBJ1.PKBindMode = true;
            ucEditBJ1.BindData(JALNENIA.SRV.SRVWorkFlowInfo.GetBjId(bjbh));


            ucEditFBFA1.InitData();
            ucEditFBFA1.PKBindMode = true;
            // The fbfa record id is fetched by bjbh before binding, because PKBindMode is on.
            ucEditFBFA1.BindData(BaseBLL.ExecuteScalarStr("fbfa", "id","bjbh",bjbh));
            ucEditFBFA1.isEnableBtn(false);
            // Copies the number shown by ucEditBJ1, so it must run after ucEditBJ1.BindData.
            ucEditFBFA1.ucBjbh.Text = ucEditBJ1.ucBjbh.Text;

            ucEditBJ1.ChangedAudtiAction(true);
            FormWait.EndWait();
            FillInTabPage(JALNENIA.SRV.SRVWorkFlowInfo.GetFirstNode(messageId_first), zbgg, messageId_first);
        }

    }

    /// <summary>
    /// Command object that creates and prepares the embedded form for one message id and node code.
    /// </summary>
    public class zbggInfo1 : AbstractCommand
    {
        public zbggInfo1(string messageid, string nodecode)
        {
            _id = messageid;
            _nodeCode = nodecode;

        }

        private string _id = "";
        private string _nodeCode = "";
        /// <summary>
        /// Throws unconditionally, so callers must use Run1.
        /// </summary>
        public override void Run()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Static, so it is shared by every zbggInfo1 and every UCWorkflowInfo. Creating a form for
        /// one tab closes the form created last, even if it sits in another tab.
        /// </summary>
        private static Base.IFormEdit m_instance = null;
        /// <summary>
        /// Creates the node's form for the current user and switches it to HisDealwith mode with
        /// the node code CURRENT_HANDLED_NODE. If the rights check returns an empty string, the
        /// form loads the record in "view" mode with buttons hidden. Otherwise an error is shown
        /// and the form is returned without data.
        /// </summary>
        public Base.IFormEdit Run1()
        {
            string id = _id;
            if (m_instance != null && !m_instance.IsDisposed)
            {
                m_instance.Close();
            }

            object obj = SRV.SRVWorkflow.CreateForm(id, _nodeCode, Base.Workbench.Instance.RightInfo.UserId, true);

            m_instance = obj as Base.IFormEdit;
            IWorkflow iwf = m_instance as IWorkflow;
            Base.IFormEdit form = m_instance;
            iwf.WorkMode = AppWorkMode.HisDealwith;
            WorkFlowData wfData = iwf.WFData;
            wfData.NodeCode = SRVWorkflow.CURRENT_HANDLED_NODE;
            iwf.WFData = wfData;

            string hasRight = form.RightInfo.HasRight(rightInfo.ModuleCode, rightInfo.ModuleName);
            if ("" == hasRight)
            {
                form.IsShowBatn = false;
                form.InitData();
                form.CurrentModule = rightInfo;
                form.LoadDataPK(id, "view");
                form.UpdateData();
            }
            else
                UCGUIHelper.MessageToUserError(hasRight);

            return form;
        }

        /// <summary>
        /// Module code and name passed to the rights check; the same static instance becomes the
        /// form's CurrentModule.
        /// </summary>
        private static Base.RightInfo rightInfo = new Base.BaseRightInfo("我的文件夹_草稿", "查看数据字典", "1", "查看");

    }
}
