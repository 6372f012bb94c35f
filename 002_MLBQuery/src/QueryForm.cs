using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Coldairarrow.Util;

namespace MLBQuery
{
    /// <summary>
    /// 主窗口：设备记录查询
    /// </summary>
    public class QueryForm : Form
    {
        public QueryForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化分页控件
        /// </summary>
        private void SetPageSelector()
        {
            // Asks for one row only to learn the total; setting TotalRows moves the pager to page 1,
            // and its CurPageChanged loads the real rows.
            string url = ProgramMainString.ProgramArg.ServerURL + "/api/query";

            var pars = new Dictionary<string, object>();
            pars.Add("pageSize", 1);
            pars.Add("pageNumber", 1);
            pars.Add("deviceId", ProgramMainString.ProgramArg.DeviceId);
            string str = HttpHelper.GetDataAPI(url, pars);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<Page<List<MLBUserData>>>(str);

            // A null answer counts as 0 rows instead of throwing NullReferenceException.
            pageSelector.TotalRows = result == null ? 0 : result.total;
        }

        private void QueryForm_Load(object sender, EventArgs e)
        {
            // Only the designer columns, bound by DataPropertyName, are shown; other MLBUserData
            // properties get no column.
            dgList.AutoGenerateColumns = false;
            // Set before SetPageSelector so that LoadData asks for 15 rows a page from the first
            // load.
            pageSelector.PageSize = 15;
            SetPageSelector();
        }

        private void pageSelector_CurPageChanged(object sender, EventArgs e)
        {
            // Every page change fetches that page from the server again; nothing is cached.
            LoadData();
        }

        private void LoadData()
        {
            //获取地址
            string url = ProgramMainString.ProgramArg.ServerURL + "/api/query";

            var pars = new Dictionary<string, object>();
            pars.Add("pageSize", pageSelector.PageSize);
            pars.Add("pageNumber", pageSelector.CurPage);
            pars.Add("deviceId", ProgramMainString.ProgramArg.DeviceId);
            string str = HttpHelper.GetData(url, pars);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<Page<List<MLBUserData>>>(str);

            // A null result clears the grid instead of throwing.
            dgList.DataSource = result?.rows;
        }

        private void btnQueryCode_Click(object sender, EventArgs e)
        {
            // Show(this) opens the form modelessly, owned by this form, so it stays above this
            // form and closes with it.
            new QueryCodeForm().Show(this);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each column's DataPropertyName must equal an MLBUserData property name, or that column
        /// stays blank.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgList = new System.Windows.Forms.DataGridView();
            this.pageSelector = new MLBQuery.PageSelector();
            this.btnQueryCode = new System.Windows.Forms.Button();
            this.ServiceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChipId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CsCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KeyVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsPke = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChipId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreateTime2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KeyType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsSuccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgList
            // 
            this.dgList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ServiceId,
            this.CreateTime,
            this.ChipId,
            this.CsCode,
            this.KeyVal,
            this.IsPke,
            this.ChipId2,
            this.CreateTime2,
            this.KeyType,
            this.IsSuccess,
            this.Remark});
            this.dgList.Location = new System.Drawing.Point(22, 37);
            this.dgList.Name = "dgList";
            this.dgList.RowHeadersWidth = 20;
            this.dgList.RowTemplate.Height = 23;
            this.dgList.Size = new System.Drawing.Size(956, 382);
            this.dgList.TabIndex = 1;
            // 
            // pageSelector
            // 
            this.pageSelector.CanGotoFirstPage = false;
            this.pageSelector.CanGotoLastPage = false;
            this.pageSelector.CanGotoNextPage = false;
            this.pageSelector.CanGotoPrePage = false;
            this.pageSelector.CanSelectPage = false;
            this.pageSelector.Location = new System.Drawing.Point(22, 448);
            this.pageSelector.Name = "pageSelector";
            this.pageSelector.PageText = "0/0";
            this.pageSelector.RowsText = "共0行";
            this.pageSelector.Size = new System.Drawing.Size(578, 30);
            this.pageSelector.TabIndex = 0;
            this.pageSelector.TabStop = false;
            this.pageSelector.Text = "pageSelector1";
            this.pageSelector.CurPageChanged += new MLBQuery.PageSelectorEventHandler(this.pageSelector_CurPageChanged);
            // 
            // btnQueryCode
            // 
            this.btnQueryCode.Location = new System.Drawing.Point(22, 6);
            this.btnQueryCode.Name = "btnQueryCode";
            this.btnQueryCode.Size = new System.Drawing.Size(130, 25);
            this.btnQueryCode.TabIndex = 2;
            this.btnQueryCode.Text = "调价码历史记录";
            this.btnQueryCode.Click += new System.EventHandler(this.btnQueryCode_Click);
            // 
            // ServiceId
            // 
            this.ServiceId.DataPropertyName = "ServiceId";
            this.ServiceId.HeaderText = "服务器Id";
            this.ServiceId.Name = "ServiceId";
            this.ServiceId.ReadOnly = true;
            this.ServiceId.Width = 90;
            // 
            // CreateTime
            // 
            this.CreateTime.DataPropertyName = "CreateTime";
            this.CreateTime.HeaderText = "创建时间";
            this.CreateTime.Name = "CreateTime";
            this.CreateTime.ReadOnly = true;
            this.CreateTime.Width = 130;
            // 
            // ChipId
            // 
            this.ChipId.DataPropertyName = "ChipId";
            this.ChipId.HeaderText = "芯片Id";
            this.ChipId.Name = "ChipId";
            this.ChipId.ReadOnly = true;
            this.ChipId.Width = 80;
            // 
            // CsCode
            // 
            this.CsCode.DataPropertyName = "CsCode";
            this.CsCode.HeaderText = "CsCode";
            this.CsCode.Name = "CsCode";
            this.CsCode.ReadOnly = true;
            this.CsCode.Width = 90;
            // 
            // KeyVal
            // 
            this.KeyVal.DataPropertyName = "KeyVal";
            this.KeyVal.HeaderText = "钥匙数据";
            this.KeyVal.Name = "KeyVal";
            this.KeyVal.ReadOnly = true;
            this.KeyVal.Width = 80;
            // 
            // IsPke
            // 
            this.IsPke.DataPropertyName = "IsPke";
            this.IsPke.HeaderText = "是否PKE";
            this.IsPke.Name = "IsPke";
            this.IsPke.ReadOnly = true;
            this.IsPke.Width = 60;
            // 
            // ChipId2
            // 
            this.ChipId2.DataPropertyName = "ChipId2";
            this.ChipId2.HeaderText = "钥匙Id";
            this.ChipId2.Name = "ChipId2";
            this.ChipId2.ReadOnly = true;
            this.ChipId2.Width = 130;
            // 
            // CreateTime2
            // 
            this.CreateTime2.DataPropertyName = "CreateTime2";
            this.CreateTime2.HeaderText = "钥匙时间";
            this.CreateTime2.Name = "CreateTime2";
            this.CreateTime2.ReadOnly = true;
            this.CreateTime2.Width = 130;
            // 
            // KeyType
            // 
            this.KeyType.DataPropertyName = "KeyType";
            this.KeyType.HeaderText = "钥匙类型";
            this.KeyType.Name = "KeyType";
            this.KeyType.ReadOnly = true;
            this.KeyType.Width = 130;
            // 
            // IsSuccess
            // 
            this.IsSuccess.DataPropertyName = "IsSuccess";
            this.IsSuccess.HeaderText = "是否成功";
            this.IsSuccess.Name = "IsSuccess";
            this.IsSuccess.ReadOnly = true;
            this.IsSuccess.Width = 60;
            // 
            // Remark
            // 
            this.Remark.DataPropertyName = "Remark";
            this.Remark.HeaderText = "备注";
            this.Remark.Name = "Remark";
            this.Remark.ReadOnly = true;
            this.Remark.Width = 100;
            // 
            // QueryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 500);
            this.Controls.Add(this.btnQueryCode);
            this.Controls.Add(this.dgList);
            this.Controls.Add(this.pageSelector);
            this.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "QueryForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设备记录查询";
            this.Load += new System.EventHandler(this.QueryForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
            this.ResumeLayout(false);

        }

        private PageSelector pageSelector;
        private System.Windows.Forms.DataGridView dgList;
        private System.Windows.Forms.Button btnQueryCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServiceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChipId;
        private System.Windows.Forms.DataGridViewTextBoxColumn CsCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyVal;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsPke;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChipId2;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreateTime2;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyType;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsSuccess;
        private System.Windows.Forms.DataGridViewTextBoxColumn Remark;
        private System.ComponentModel.IContainer components = null;
    }
}
