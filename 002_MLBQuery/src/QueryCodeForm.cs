/*
 * Shows a paged grid of DiscountCodeData records fetched from ServerURL plus /api/query_code for
 * the DeviceId in ProgramMainString.ProgramArg. On load it learns the total from a one-row request
 * and hands it to the PageSelector. The pager's CurPageChanged then drives LoadData, which
 * requests the current page and binds its rows to the grid. ProgramArg must be filled before the
 * form loads, since both requests read from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Coldairarrow.Util;

namespace MLBQuery
{
    public class QueryCodeForm : Form
    {
        public QueryCodeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化分页控件
        /// </summary>
        private void SetPageSelector()
        {
            // Asks for one row per page only to learn the total. Setting TotalRows then moves the
            // pager to page 1, and its CurPageChanged loads the real rows. An empty answer counts as
            // no rows.
            string url = ProgramMainString.ProgramArg.ServerURL + "/api/query_code";

            var pars = new Dictionary<string, object>();
            pars.Add("pageSize", 1);
            pars.Add("pageNumber", 1);
            pars.Add("deviceId", ProgramMainString.ProgramArg.DeviceId);
            string str = HttpHelper.GetDataAPI(url, pars);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<Page<List<DiscountCodeData>>>(str);

            // With 31 rows and PageSize 15 the pager shows 3 pages and starts on page 1, which
            // triggers the first LoadData.
            pageSelector.TotalRows = result == null ? 0 : result.total;
        }

        /// <summary>
        /// Order matters. AutoGenerateColumns is turned off before any binding so only the four
        /// designer columns show. PageSize is set before SetPageSelector because TotalRows divides
        /// by it.
        /// </summary>
        private void QueryCodeForm_Load(object sender, EventArgs e)
        {
            dgList.AutoGenerateColumns = false;
            pageSelector.PageSize = 15;
            SetPageSelector();
        }

        /// <summary>
        /// Runs on every page change, including page 0 when the server reports no rows.
        /// </summary>
        private void pageSelector_CurPageChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            //获取地址
            string url = ProgramMainString.ProgramArg.ServerURL + "/api/query_code";

            // PageNumber takes the pager's 1-based CurPage, or 0 when there are no rows.
            var pars = new Dictionary<string, object>();
            pars.Add("pageSize", pageSelector.PageSize);
            pars.Add("pageNumber", pageSelector.CurPage);
            pars.Add("deviceId", ProgramMainString.ProgramArg.DeviceId);
            string str = HttpHelper.GetData(url, pars);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<Page<List<DiscountCodeData>>>(str);

            // A null result binds null, which empties the grid.
            dgList.DataSource = result?.rows;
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
        /// The grid shows Code, ChipId, DiscountType and CreateTime, matched to DiscountCodeData
        /// through DataPropertyName. The pager's RowsText has no "?", so its label reads "Total N".
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.OrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Consignee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsShoot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderSplitStatusDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SplitTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderDealerUserConfirmStatusDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DealerUserConfirmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgList = new System.Windows.Forms.DataGridView();
            this.pageSelector = new MLBQuery.PageSelector();
            this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChipId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscountType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
            this.SuspendLayout();
            // 
            // OrderId
            // 
            this.OrderId.DataPropertyName = "Id";
            this.OrderId.HeaderText = "OrderId";
            this.OrderId.Name = "OrderId";
            this.OrderId.ReadOnly = true;
            this.OrderId.Visible = false;
            // 
            // OrderNumber
            // 
            this.OrderNumber.DataPropertyName = "OrderNumber";
            this.OrderNumber.HeaderText = "订单号";
            this.OrderNumber.Name = "OrderNumber";
            this.OrderNumber.ReadOnly = true;
            this.OrderNumber.Width = 120;
            // 
            // OrderStatus
            // 
            this.OrderStatus.DataPropertyName = "OrderStatusDesc";
            this.OrderStatus.HeaderText = "订单状态";
            this.OrderStatus.Name = "OrderStatus";
            this.OrderStatus.ReadOnly = true;
            this.OrderStatus.Width = 80;
            // 
            // AddTime
            // 
            this.AddTime.DataPropertyName = "AddTime";
            dataGridViewCellStyle1.Format = "G";
            dataGridViewCellStyle1.NullValue = null;
            this.AddTime.DefaultCellStyle = dataGridViewCellStyle1;
            this.AddTime.HeaderText = "下单时间";
            this.AddTime.Name = "AddTime";
            this.AddTime.ReadOnly = true;
            this.AddTime.Width = 130;
            // 
            // Consignee
            // 
            this.Consignee.DataPropertyName = "Consignee";
            this.Consignee.HeaderText = "收货人";
            this.Consignee.Name = "Consignee";
            this.Consignee.ReadOnly = true;
            // 
            // IsShoot
            // 
            this.IsShoot.DataPropertyName = "IsShoot";
            this.IsShoot.HeaderText = "是否拍照或打印";
            this.IsShoot.Name = "IsShoot";
            this.IsShoot.ReadOnly = true;
            // 
            // OrderSplitStatusDesc
            // 
            this.OrderSplitStatusDesc.DataPropertyName = "OrderSplitStatusDesc";
            this.OrderSplitStatusDesc.HeaderText = "拆分状态";
            this.OrderSplitStatusDesc.Name = "OrderSplitStatusDesc";
            this.OrderSplitStatusDesc.ReadOnly = true;
            // 
            // SplitTime
            // 
            this.SplitTime.DataPropertyName = "SplitTime";
            dataGridViewCellStyle2.Format = "G";
            dataGridViewCellStyle2.NullValue = null;
            this.SplitTime.DefaultCellStyle = dataGridViewCellStyle2;
            this.SplitTime.HeaderText = "拆分时间";
            this.SplitTime.Name = "SplitTime";
            this.SplitTime.ReadOnly = true;
            this.SplitTime.Width = 130;
            // 
            // OrderDealerUserConfirmStatusDesc
            // 
            this.OrderDealerUserConfirmStatusDesc.DataPropertyName = "OrderDealerUserConfirmStatusDesc";
            this.OrderDealerUserConfirmStatusDesc.HeaderText = "经销商确认状态";
            this.OrderDealerUserConfirmStatusDesc.Name = "OrderDealerUserConfirmStatusDesc";
            this.OrderDealerUserConfirmStatusDesc.ReadOnly = true;
            this.OrderDealerUserConfirmStatusDesc.Visible = false;
            // 
            // DealerUserConfirmTime
            // 
            this.DealerUserConfirmTime.DataPropertyName = "DealerUserConfirmTime";
            dataGridViewCellStyle3.Format = "G";
            dataGridViewCellStyle3.NullValue = null;
            this.DealerUserConfirmTime.DefaultCellStyle = dataGridViewCellStyle3;
            this.DealerUserConfirmTime.HeaderText = "经销商确认时间";
            this.DealerUserConfirmTime.Name = "DealerUserConfirmTime";
            this.DealerUserConfirmTime.ReadOnly = true;
            this.DealerUserConfirmTime.Visible = false;
            this.DealerUserConfirmTime.Width = 130;
            // 
            // dgList
            // 
            this.dgList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Code,
            this.ChipId,
            this.DiscountType,
            this.CreateTime});
            this.dgList.Location = new System.Drawing.Point(22, 37);
            this.dgList.Name = "dgList";
            this.dgList.RowHeadersWidth = 20;
            this.dgList.RowTemplate.Height = 23;
            this.dgList.Size = new System.Drawing.Size(542, 382);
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
            // Code
            // 
            this.Code.DataPropertyName = "Code";
            this.Code.HeaderText = "调价码";
            this.Code.Name = "Code";
            this.Code.Width = 75;
            // 
            // ChipId
            // 
            this.ChipId.DataPropertyName = "ChipId";
            this.ChipId.HeaderText = "钥匙Id";
            this.ChipId.Name = "ChipId";
            // 
            // DiscountType
            // 
            this.DiscountType.DataPropertyName = "DiscountType";
            this.DiscountType.HeaderText = "类别";
            this.DiscountType.Name = "DiscountType";
            this.DiscountType.Width = 90;
            // 
            // CreateTime
            // 
            this.CreateTime.DataPropertyName = "CreateTime";
            this.CreateTime.HeaderText = "申请时间";
            this.CreateTime.Name = "CreateTime";
            this.CreateTime.Width = 120;
            // 
            // QueryCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 500);
            this.Controls.Add(this.dgList);
            this.Controls.Add(this.pageSelector);
            this.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "QueryCodeForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "调价码历史记录";
            this.Load += new System.EventHandler(this.QueryCodeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridViewTextBoxColumn OrderId;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Consignee;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsShoot;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderSplitStatusDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn SplitTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderDealerUserConfirmStatusDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn DealerUserConfirmTime;
        /// <summary>
        /// Its CurPageChanged is wired to pageSelector_CurPageChanged in InitializeComponent.
        /// </summary>
        private PageSelector pageSelector;
        /// <summary>
        /// Bound in LoadData to the rows of the current page.
        /// </summary>
        private System.Windows.Forms.DataGridView dgList;
        private System.Windows.Forms.DataGridViewTextBoxColumn Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChipId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscountType;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreateTime;
        private System.ComponentModel.IContainer components = null;
    }
}
