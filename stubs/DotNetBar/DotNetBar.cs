// Stand-in for DevComponents DotNetBar, a commercial WinForms control library that no package
// registry serves: only the types and members that the datalogger's forms use, built on plain
// Windows Forms controls. Bar draws its label items itself and hosts the combo box items.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }

    public enum eButtonColor { OrangeWithBackground }

    public enum eDotNetBarStyle { Office2000, OfficeMobile2014 }

    public enum eBarType { StatusBar }

    public enum eBorderType { None, Raised, Etched }

    public enum eItemAlignment { Near, Far }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public string Class { get; set; }
    }

    public class LabelX : Label
    {
        private StringAlignment m_TextAlignment = StringAlignment.Near;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public StringAlignment TextAlignment
        {
            get { return m_TextAlignment; }
            set
            {
                m_TextAlignment = value;
                TextAlign = value == StringAlignment.Far ? ContentAlignment.MiddleRight
                    : value == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            }
        }
    }

    public class ButtonX : Button
    {
        private eButtonColor m_ColorTable;

        public eButtonColor ColorTable
        {
            get { return m_ColorTable; }
            set
            {
                // In this stub, ColorTable only sets one fixed BackColor. In DotNetBar it selects
                // the predefined colour scheme the button paints with.
                m_ColorTable = value;
                BackColor = Color.FromArgb(255, 214, 153);
            }
        }

        public eDotNetBarStyle Style { get; set; }
    }

    public class BaseItem
    {
        private string m_sText = "";
        internal Bar m_Owner;

        public string Name { get; set; }
        public int Width { get; set; }
        public eItemAlignment ItemAlignment { get; set; }

        public virtual string Text
        {
            get { return m_sText; }
            set
            {
                if (m_sText != value)
                {
                    m_sText = value;
                    Changed();
                }
            }
        }

        protected void Changed()
        {
            if (m_Owner != null)
            {
                m_Owner.Refresh();
            }
        }

        internal virtual Control HostedControl
        {
            get { return null; }
        }

        internal virtual int GetWidth(Font font)
        {
            return Width > 0 ? Width : TextRenderer.MeasureText(Text, font).Width + 10;
        }

        internal virtual void Paint(Graphics g, Rectangle rc, Font font)
        {
        }
    }

    public class LabelItem : BaseItem
    {
        private Color m_BackColor = Color.Empty;
        private Color m_ForeColor = Color.Empty;

        public string Symbol { get; set; }
        public float SymbolSize { get; set; }
        public eBorderType BorderType { get; set; }
        public Color SingleLineColor { get; set; }
        public StringAlignment TextAlignment { get; set; }

        public Color BackColor
        {
            get { return m_BackColor; }
            set
            {
                m_BackColor = value;
                Changed();
            }
        }

        public Color ForeColor
        {
            get { return m_ForeColor; }
            set
            {
                m_ForeColor = value;
                Changed();
            }
        }

        internal override void Paint(Graphics g, Rectangle rc, Font font)
        {
            if (m_BackColor.A != 0)
            {
                using (SolidBrush brush = new SolidBrush(m_BackColor))
                {
                    g.FillRectangle(brush, rc);
                }
            }
            if (BorderType == eBorderType.Raised)
            {
                ControlPaint.DrawBorder3D(g, rc, Border3DStyle.Raised);
            }
            else if (BorderType == eBorderType.Etched)
            {
                ControlPaint.DrawBorder3D(g, rc, Border3DStyle.Etched);
            }
            Color foreColor = m_ForeColor.A != 0 ? m_ForeColor : SystemColors.ControlText;
            using (SolidBrush brush = new SolidBrush(foreColor))
            using (StringFormat format = new StringFormat { Alignment = TextAlignment, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(Text, font, brush, rc, format);
            }
        }
    }

    public class ComboBoxItem : BaseItem
    {
        private readonly ComboBox m_Combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };

        public ComboBox.ObjectCollection Items
        {
            get { return m_Combo.Items; }
        }

        public override string Text
        {
            get { return m_Combo.Text; }
            set { m_Combo.Text = value; }
        }

        public int SelectedIndex
        {
            get { return m_Combo.SelectedIndex; }
            set { m_Combo.SelectedIndex = value; }
        }

        internal override Control HostedControl
        {
            get { return m_Combo; }
        }

        internal override int GetWidth(Font font)
        {
            return m_Combo.Width;
        }
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Bar m_Owner;

        internal SubItemsCollection(Bar owner)
        {
            m_Owner = owner;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.m_Owner = m_Owner;
            if (item.HostedControl != null)
            {
                m_Owner.Controls.Add(item.HostedControl);
            }
            m_Owner.Refresh();
        }
    }

    public class Bar : Control, ISupportInitialize
    {
        public Bar()
        {
            Items = new SubItemsCollection(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public SubItemsCollection Items { get; }
        public bool AntiAlias { get; set; }
        public eBarType BarType { get; set; }
        public bool FadeEffect { get; set; }
        public bool IsMaximized { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }

        // Near items run from the left, Far items end at the right; hosted controls follow their item.
        private Rectangle[] ArrangeItems()
        {
            Rectangle[] rcItems = new Rectangle[Items.Count];
            int nFarWidth = 0;
            foreach (BaseItem item in Items)
            {
                if (item.ItemAlignment == eItemAlignment.Far)
                {
                    nFarWidth += item.GetWidth(Font);
                }
            }
            int nNear = 2;
            int nFar = ClientSize.Width - 2 - nFarWidth;
            for (int i = 0; i < Items.Count; i++)
            {
                int nWidth = Items[i].GetWidth(Font);
                if (Items[i].ItemAlignment == eItemAlignment.Far)
                {
                    rcItems[i] = new Rectangle(nFar, 2, nWidth, ClientSize.Height - 4);
                    nFar += nWidth;
                }
                else
                {
                    rcItems[i] = new Rectangle(nNear, 2, nWidth, ClientSize.Height - 4);
                    nNear += nWidth;
                }
                Control hosted = Items[i].HostedControl;
                if (hosted != null)
                {
                    hosted.Location = new Point(rcItems[i].X, (ClientSize.Height - hosted.Height) / 2);
                }
            }
            return rcItems;
        }

        // Item widths follow the form's automatic scaling, as the control sizes do.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            foreach (BaseItem item in Items)
            {
                item.Width = (int)Math.Round(item.Width * factor.Width);
            }
            base.ScaleControl(factor, specified);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            ArrangeItems();
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (AntiAlias)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }
            Rectangle[] rcItems = ArrangeItems();
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Paint(e.Graphics, rcItems[i], Font);
            }
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public bool PreventEnterBeep { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (PreventEnterBeep && e.KeyChar == '\r')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
