/*
 * Paging bar control: a row-count label, a "current/total" page label, a page drop-down and first,
 * previous, next and last buttons in one row. Setting TotalRows derives TotalPage from PageSize.
 * TotalPage refills the drop-down and moves to page 1, and CurPage updates which buttons are
 * enabled and selects the matching drop-down entry. For pages 1 and up, the drop-down's
 * SelectedIndexChanged handler raises CurPageChanged, so button clicks and drop-down picks reach
 * the owner through that one event. Page 0 raises it from CurPage itself. MyLayout sizes the
 * control to its children and centres them vertically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MLBQuery
{
    /// <summary>
    /// Signature of CurPageChanged. The event carries empty EventArgs, so handlers read CurPage to
    /// learn the new page.
    /// </summary>
    public delegate void PageSelectorEventHandler(object sender, System.EventArgs e);
    public class PageSelector : System.Windows.Forms.Control
    {
        /// <summary>
        /// Rows per page until PageSize is set; also the designer default shown for PageSize.
        /// </summary>
        private const int pageRows = 15;		//一页显示记录数
        /// <summary>
        /// Page count, kept equal to the number of drop-down entries by the TotalPage setter.
        /// </summary>
        private int totalPage;
        private int pageSize;
        /// <summary>
        /// 1-based current page, or 0 when there are no rows.
        /// </summary>
        private int curPage;
        private int totalRows;
        /// <summary>
        /// Each of these flags mirrors the Enabled state of the drop-down or one button, and each
        /// setter writes both.
        /// </summary>
        private Boolean canSelectPage;
        private Boolean canGotoNextPage;
        private Boolean canGotoLastPage;
        private Boolean canGotoPrePage;
        private Boolean canGotoFirstPage;
        /// <summary>
        /// Optional button images; null means the button shows its text symbol instead.
        /// </summary>
        private Image firstPageImage;
        private Image prePageImage;
        private Image nextPageImage;
        private Image lastPageImage;
        /// <summary>
        /// Template read by setRowsText to build the row-count label.
        /// </summary>
        private string rowsText;
        /// <summary>
        /// Starting text of the page label only; setPageText overwrites the label from CurPage and
        /// TotalPage.
        /// </summary>
        private string pageText;

        /// <summary>
        /// Child controls created in the constructor and positioned by MyLayout.
        /// </summary>
        private System.Windows.Forms.Button firstPageButton;
        private System.Windows.Forms.Button prePageButton;
        private System.Windows.Forms.Button nextPageButton;
        private System.Windows.Forms.Button lastPageButton;
        private System.Windows.Forms.Label totalRowsLabel;
        private System.Windows.Forms.Label pageLabel;
        private System.Windows.Forms.ComboBox selectPageList;
        /// <summary> 
        /// 必需的设计器变量。 
        /// </summary> 
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Enabled only when not already on the last page, so this always moves the page.
        /// </summary>
        private void lastPageButton_Click(object sender, System.EventArgs e)
        {
            CurPage = TotalPage;
        }
        /// <summary>
        /// CurPage's setter disables this button on the last page, which keeps the increment within
        /// TotalPage.
        /// </summary>
        private void nextPageButton_Click(object sender, System.EventArgs e)
        {
            CurPage++;
        }
        /// <summary>
        /// Disabled on page 1, so the decrement never reaches 0 here.
        /// </summary>
        private void prePageButton_Click(object sender, System.EventArgs e)
        {
            CurPage--;
        }
        private void firstPageButton_Click(object sender, System.EventArgs e)
        {
            CurPage = 1;

        }
        /// <summary>
        /// Turns the 0-based drop-down index into a 1-based page, e.g. index 2 gives page 3.
        /// Assigning CurPage writes the same index back, which is no change and raises no second
        /// event. Then CurPageChanged is raised and the page label is refreshed.
        /// </summary>
        private void selectPageList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CurPage = selectPageList.SelectedIndex + 1;
            if (CurPageChanged != null)
            {
                CurPageChanged(this, new System.EventArgs());
            }
            setPageText();
        }
        /// <summary>
        /// 总页数
        /// </summary>
        [DefaultValue(0), Description("总页数"), Category("PageSelector")]
        public int TotalPage
        {
            get
            {
                return totalPage;
            }
            set
            {
                totalPage = value;
                // Rebuilds the drop-down with the entries 1 to value, so entry index i stands for
                // page i + 1.
                selectPageList.Items.Clear();
                for (int i = 1; i <= value; i++)
                {
                    selectPageList.Items.Add(i);
                }
                // The drop-down was just cleared, so selecting index 0 through CurPage is a
                // change. The handler therefore raises CurPageChanged for page 1.
                if (value > 0)
                {
                    CurPage = 1;
                    CanSelectPage = true;
                }
                else
                {
                    // No pages: CurPage 0 disables every button and raises CurPageChanged
                    // directly, and the drop-down is locked.
                    CurPage = 0;
                    selectPageList.Items.Clear();
                    CanSelectPage = false;
                }
                this.setPageText();

            }
        }
        /// <summary>
        /// 总行数
        /// </summary>
        [DefaultValue(0), Description("总行数"), Category("PageSelector")]
        public int TotalRows
        {
            get { return totalRows; }
            set
            {
                totalRows = value;
                setRowsText();
                // Zero rows resets to page 0 with an empty drop-down.
                if (value == 0)
                {
                    CurPage = 0;
                    TotalPage = 0;
                }
                else
                {
                    // Rounds up. 31 rows at 15 per page gives 31 / 15 + 1 = 3 pages. 30 rows also
                    // gives 3 at first, and the exact-multiple check brings it to 2. Each
                    // TotalPage assignment moves back to page 1.
                    TotalPage = value / pageSize + 1;
                    if (value % PageSize == 0) TotalPage--;

                }

            }
        }
        /// <summary>
        /// 每页显示的行数
        /// </summary>
        [DefaultValue(pageRows), Description("每页行数"), Category("PageSelector")]
        public int PageSize
        {
            get { return pageSize; }
            set
            {
                // Zero or negative values are rejected with a message box and the old size is
                // kept. A new size only affects the page count the next time TotalRows is set.
                if (value > 0)
                {
                    pageSize = value;
                }
                else
                {
                    MessageBox.Show("输入变量不符合要求");
                }
            }
        }
        /// <summary>
        /// 当前显示的页数
        /// </summary>
        [DefaultValue(0), Description("当前页"), Category("PageSelector")]
        public int CurPage
        {
            get { return curPage; }
            set
            {
                curPage = value;
                if (value > 0)
                {
                    // Enables all four, then switches off the moves that are impossible. On page 1
                    // of 1 all four end up disabled; on page 3 of 5 all stay enabled.
                    CanGotoLastPage = CanGotoNextPage = CanGotoPrePage = CanGotoFirstPage = true;

                    if (value == 1)
                    {
                        CanGotoFirstPage = false;
                        CanGotoPrePage = false;
                    }
                    if (value == totalPage)
                    {
                        CanGotoLastPage = false;
                        CanGotoNextPage = false;
                    }
                    // Selects the matching entry, e.g. page 3 gives index 2. The value must lie
                    // within 1 to TotalPage, because the drop-down holds exactly TotalPage
                    // entries.
                    selectPageList.SelectedIndex = value - 1;

                }
                else
                {
                    // No drop-down entry exists for page 0, so every button is off and the event is
                    // raised here directly.
                    CanGotoLastPage = CanGotoNextPage = CanGotoPrePage = CanGotoFirstPage = false;
                    if (CurPageChanged != null)
                    {
                        CurPageChanged(this, new System.EventArgs());
                    }
                }
                this.setPageText();
            }
        }

        /// <summary>
        /// Raised from the drop-down handler for pages 1 and up, and from CurPage for page 0.
        /// QueryCodeForm reloads its grid in its handler.
        /// </summary>
        [ToolboxItem(true)]
        public event PageSelectorEventHandler CurPageChanged;			//Page改变后该事件执行
        /// <summary>
        /// Hidden from the property grid. TotalPage sets it, true only when at least one page
        /// exists.
        /// </summary>
        [Browsable(false)]
        public bool CanSelectPage
        {
            get { return canSelectPage; }
            set
            {
                canSelectPage = value;
                selectPageList.Enabled = value;
            }
        }
        [Browsable(false)]
        public bool CanGotoNextPage
        {
            get { return canGotoNextPage; }
            set
            {
                canGotoNextPage = value;
                nextPageButton.Enabled = value;
            }

        }
        [Browsable(false)]
        public bool CanGotoFirstPage
        {
            get { return canGotoFirstPage; }
            set
            {
                canGotoFirstPage = value;
                firstPageButton.Enabled = value;

            }
        }
        [Browsable(false)]
        public bool CanGotoPrePage
        {
            get { return canGotoPrePage; }
            set
            {
                canGotoPrePage = value;
                prePageButton.Enabled = value;
            }
        }
        [Browsable(false)]
        public bool CanGotoLastPage
        {
            get { return canGotoLastPage; }
            set
            {
                canGotoLastPage = value;
                lastPageButton.Enabled = value;
            }
        }
        /// <summary>
        /// 第一页按钮图标，可以为空
        /// </summary>
        [DefaultValue(null), Description("第一页按钮图标"), Category("PageSelector")]
        public Image FirstPageImage
        {
            get { return firstPageImage; }
            set
            {
                // An image replaces the button's text and resizes the button to the image. Null
                // restores the "|<" symbol, which setButtonImage had cleared, and the default
                // size. Either way MyLayout re-places every child because the width may have
                // changed.
                if (value != null)
                {
                    firstPageImage = value;
                    setButtonImage(firstPageButton, value);
                    MyLayout();
                }
                else
                {
                    firstPageImage = null;
                    firstPageButton.Text = "|<";
                    setButtonImage(firstPageButton, null);
                    MyLayout();
                }
            }
        }
        /// <summary>
        /// 前一页按钮图标，可以为空
        /// </summary>
        [DefaultValue(null), Description("前一页按钮图标"), Category("PageSelector")]
        public Image PrePageImage
        {
            get { return prePageImage; }
            set
            {
                // Same pattern as FirstPageImage, with "<" as the fallback symbol.
                if (value != null)
                {
                    prePageImage = value;
                    setButtonImage(prePageButton, value);
                    MyLayout();

                }
                else
                {
                    prePageImage = null;
                    prePageButton.Text = "<";
                    setButtonImage(prePageButton, null);
                    MyLayout();
                }
            }
        }
        /// <summary>
        /// 后一页按钮图标，可以为空
        /// </summary>
        [DefaultValue(null), Description("后一页按钮图标"), Category("PageSelector")]
        public Image NextPageImage
        {
            get { return nextPageImage; }
            set
            {
                // Same pattern, with ">" as the fallback symbol.
                if (value != null)
                {
                    nextPageImage = value;
                    setButtonImage(nextPageButton, value);
                    MyLayout();
                }
                else
                {
                    nextPageImage = null;
                    nextPageButton.Text = ">";
                    setButtonImage(nextPageButton, null);
                    MyLayout();
                }
            }
        }
        /// <summary>
        /// 最后一页按钮图标，可以为空
        /// </summary>
        [DefaultValue(null), Description("最后一页按钮图标"), Category("PageSelector")]
        public Image LastPageImage
        {
            get { return lastPageImage; }
            set
            {
                // Same pattern, with ">|" as the fallback symbol.
                if (value != null)
                {
                    lastPageImage = value;
                    setButtonImage(lastPageButton, value);
                    MyLayout();
                }
                else
                {
                    lastPageImage = null;
                    lastPageButton.Text = ">|";
                    setButtonImage(lastPageButton, null);
                    MyLayout();
                }
            }
        }
        /// <summary>
        /// 总行数汉字描述，用“?”代表当前行，为空则默认为共*行
        /// </summary>
        [BrowsableAttribute(true)]
        public string RowsText
        {
            get { return rowsText; }

            set
            {
                // Null is ignored, so rowsText is never null when setRowsText calls IndexOf on it.
                if (value != null)
                {
                    rowsText = value;
                    setRowsText();
                }
            }
        }
        [BrowsableAttribute(true)]

        public string PageText
        {
            get { return pageText; }
            set {
                // Only stored; the page label is written by setPageText, not from this value.
                pageText = value;
            }
        }
        private void MyLayout()
        {
            // The control's width is the seven children's widths plus six 10-pixel gaps, which is
            // the 60.
            Width = totalRowsLabel.Width + pageLabel.Width + selectPageList.Width + firstPageButton.Width + prePageButton.Width + nextPageButton.Width + lastPageButton.Width + 60;
            // Each child sits 10 pixels right of the previous one and is centred on Height. With
            // Height 28, a 23-high button gets y = 28 / 2 - 23 / 2 = 14 - 11 = 3.
            totalRowsLabel.Location = new System.Drawing.Point(0, Height / 2 - totalRowsLabel.Height / 2);
            pageLabel.Location = new Point(totalRowsLabel.Location.X + totalRowsLabel.Width + 10, Height / 2 - pageLabel.Height / 2);
            selectPageList.Location = new Point(pageLabel.Location.X + pageLabel.Width + 10, Height / 2 - selectPageList.Height / 2);
            firstPageButton.Location = new Point(selectPageList.Location.X + selectPageList.Width + 10, Height / 2 - firstPageButton.Height / 2);
            prePageButton.Location = new Point(firstPageButton.Location.X + firstPageButton.Width + 10, Height / 2 - prePageButton.Height / 2);
            nextPageButton.Location = new Point(prePageButton.Location.X + prePageButton.Width + 10, Height / 2 - nextPageButton.Height / 2);
            lastPageButton.Location = new Point(nextPageButton.Location.X + nextPageButton.Width + 10, Height / 2 - lastPageButton.Height / 2);
            // Attaches the children so they are shown inside this control.
            Controls.Add(this.totalRowsLabel);
            Controls.Add(this.pageLabel);
            Controls.Add(this.selectPageList);
            Controls.Add(this.firstPageButton);
            Controls.Add(this.prePageButton);
            Controls.Add(this.nextPageButton);
            Controls.Add(this.lastPageButton);
        }
        /// <summary>
        /// An image gives the button the image's size, a flat borderless style and no text. Without
        /// one the button returns to 75 by 23 and the standard style, and the caller sets the text
        /// back.
        /// </summary>
        private void setButtonImage(Button bt, Image img)
        {
            if (img != null)
            {
                bt.BackgroundImage = img;
                bt.Text = null;
                bt.FlatAppearance.BorderSize = 0;
                bt.FlatStyle = FlatStyle.Flat;
                bt.Width = img.Width;
                bt.Height = img.Height;
            }
            else
            {
                bt.Width = 75;
                bt.Height = 23;
                bt.FlatAppearance.BorderSize = 1;
                bt.FlatStyle = FlatStyle.Standard;
                bt.BackgroundImage = null;
            }

        }
        private void setPageText()
        {
            // Shows "current/total", e.g. "3/5", or "0/0" when there are no rows.
            pageLabel.Text = CurPage + "/" + TotalPage;
        }
        private void setRowsText()
        {
            // Without a "?" the label shows Total followed by the row count. With one, "?" is
            // replaced by the row count. It is refreshed when TotalRows or RowsText is set.
            if (rowsText.IndexOf("?") == -1)
            {
                totalRowsLabel.Text = "Total " + TotalRows;
            }
            else
            {
                totalRowsLabel.Text = rowsText.Replace("?", TotalRows.ToString());
            }
        }
        /// <summary>
        /// Fields are assigned directly rather than through the property setters, because those
        /// setters touch child controls that are not created until further down.
        /// </summary>
        public PageSelector()
        {
            components = new System.ComponentModel.Container();
            //样式设置
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);//必须设成true才能消除闪烁，有关这个属性的具体内容可参阅MSDN
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true); //加上此样式后才会刷新控件背景，不过会使控件闪烁，大家自己比较下啊  
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.Selectable, true);
            TabStop = false;
            // Set before MyLayout, which centres every child on Height.
            Height = 28;
            //默认初始化
            firstPageImage = null;
            prePageImage = null;
            nextPageImage = null;
            lastPageImage = null;
            canGotoFirstPage = false;
            canGotoLastPage = false;
            canGotoNextPage = false;
            canGotoPrePage = false;
            totalPage = 0;
            totalRows = 0;
            curPage = 0;
            pageSize = pageRows;
            canSelectPage = false;
            // Contains no "?", so setRowsText shows later counts as "Total N".
            rowsText = "Total 0";
            pageText = "0/0";
            //设置空间的属性，并添加事件
            //第一页图标
            firstPageButton = new System.Windows.Forms.Button();
            firstPageButton.Width = 75;
            firstPageButton.Height = 23;
            firstPageButton.Text = "|<";
            // The buttons and drop-down start disabled to match the false flags above; CurPage
            // enables them once pages exist.
            firstPageButton.Enabled = false;
            firstPageButton.Click += new System.EventHandler(this.firstPageButton_Click);
            //上一页按钮
            prePageButton = new System.Windows.Forms.Button();
            prePageButton.Width = 75;
            prePageButton.Height = 23;
            prePageButton.Text = "<";
            prePageButton.Enabled = false;
            prePageButton.Click += new System.EventHandler(this.prePageButton_Click);
            //下一页按钮
            nextPageButton = new System.Windows.Forms.Button();
            nextPageButton.Width = 75;
            nextPageButton.Height = 23;
            nextPageButton.Text = ">";
            nextPageButton.Enabled = false;
            nextPageButton.Click += new System.EventHandler(this.nextPageButton_Click);
            //最后一页按钮
            lastPageButton = new System.Windows.Forms.Button();
            lastPageButton.Width = 75;
            lastPageButton.Height = 23;
            lastPageButton.Text = ">|";
            lastPageButton.Enabled = false;
            lastPageButton.Click += new System.EventHandler(this.lastPageButton_Click);
            //列表框		
            selectPageList = new System.Windows.Forms.ComboBox();
            selectPageList.Width = 50;
            selectPageList.Height = 20;
            // DropDownList only allows picking an existing page, not typing a number.
            selectPageList.DropDownStyle = ComboBoxStyle.DropDownList;
            selectPageList.Enabled = false;
            selectPageList.SelectedIndexChanged += new System.EventHandler(this.selectPageList_SelectedIndexChanged);
            //页数显示
            pageLabel = new System.Windows.Forms.Label();
            pageLabel.Width = 55;
            pageLabel.Height = 12;
            pageLabel.Text = pageText;
            pageLabel.TextAlign = ContentAlignment.MiddleCenter;
            pageLabel.BackColor = Color.Transparent;
            //总行数
            totalRowsLabel = new System.Windows.Forms.Label();
            totalRowsLabel.Width = 80;
            totalRowsLabel.Height = 12;
            totalRowsLabel.Text = rowsText;
            totalRowsLabel.TextAlign = ContentAlignment.MiddleCenter;
            totalRowsLabel.BackColor = Color.Transparent;
            // Runs once all children exist, since it reads their sizes.
            MyLayout();

        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSelector));
            this.SuspendLayout();
            // 
            // PageSelector
            // 
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        /// <summary>
        ///  清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components only holds the container created in the constructor. The base Dispose
            // releases the child controls as members of Controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();//销毁组件
                }
            }
            base.Dispose(disposing);//释放控件资源
        }
    }
}
