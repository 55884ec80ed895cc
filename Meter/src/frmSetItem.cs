/*
 * Edits the address items (rows of dtAdr) for one controller type, one row at a time.
 * frmSetItem_Load builds filtered DataViews over the dataset, binds the edit controls to the
 * current row of a single view, and keeps that view's binding manager in myBindingBase. Toolbar
 * clicks move that shared position, or add, edit, delete, undo or save rows, and accept pending
 * dtAdr changes before each move. After a row change or a toolbar action, the form resyncs combos
 * that data binding leaves stale, and check boxes and a sub-item combo show or hide the panels
 * that depend on them. Saving writes the whole dataset as XML to the setup file path held by
 * frmdata.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Meter
{
    public partial class frmSetItem : Form
    {
        private void frmSetItem_Load(object sender, EventArgs e)
        {
            int minValue = -65535;
            // These panels start hidden; the checkBox1 and checkBox2 handlers later show panel21
            // and panel22 to match their flags.
            this.panel21.Visible = false;
            this.panel22.Visible = false;
            this.panel28.Visible = false;
            this.panel35.Visible = false;
            this.addtotoolbar1();
            this.checkAdrdata();
            this.setTotalDisp(false);
            // cFilter limits rows to the current controller_type. The value is concatenated into a
            // RowFilter expression between single quotes, and the other filters below are built
            // from the same expression.
            this.cFilter = "controller_type = '" + this.controller_type + "' ";
            // setupFilter picks rows of this controller type whose cJkType is SETUP or
            // SETUP-ComboBox. These rows feed the lookup combos for dynamic unit, dynamic value,
            // cBfbBzItem and dynamic input.
            string setupFilter = this.cFilter + "AND (cJkType = 'SETUP' OR cJkType = 'SETUP-ComboBox')";
            string groupFilter = this.cFilter + "AND cJkType = 'GROUP'";
            // dr3 holds the GROUP rows of this controller type, sorted by code.
            this.dr3 = new DataView(this.dsSys1.dtAdr, groupFilter, "cCode", DataViewRowState.CurrentRows);
            // comboBox13 lists the data_address rows sorted by controller_type; it is not filtered
            // by the current type.
            this.dr2 = new DataView(this.dsSys1.data_address);
            this.dr2.Sort = "controller_type";
            this.comboBox13.DataSource = this.dr2;
            this.comboBox13.DisplayMember = "controller_type";
            // dr1 uses an empty filter, so dataGrid2 shows the address items of every controller
            // type, ordered by type and then code, unlike dataGrid1.
            this.cFilter10 = "";
            this.dr1 = new DataView(this.dsSys1.dtAdr, this.cFilter10, "controller_type,cCode", DataViewRowState.CurrentRows);
            this.dr1.RowFilter = this.cFilter10;
            this.dataGrid2.DataSource = this.dr1;
            this.panel12.Visible = true;
            this.panel33.Visible = false;
            this.panel37.Visible = false;
            this.panelCombo.Visible = false;
            this.bedit = false;
            // dr is the table's DefaultView rather than a new view. The controller_type filter and
            // cCode sort set here therefore also apply to any other code that reads
            // dtAdr.DefaultView, and the cCode sort is the key that dr.Find in btnnew searches.
            DataView dataView = this.dsSys1.dtAdr.DefaultView;
            this.dr = dataView;
            dataView.RowFilter = this.cFilter;
            this.dr.Sort = "cCode";
            this.dataGrid1.DataSource = this.dr;
            // myBindingBase is the one binding manager for dr. Every Binding below uses dr as its
            // source, so all bound controls show the same row, and setting Position is how
            // navigation moves them together.
            this.myBindingBase = base.BindingContext[this.dr];
            string nameMember;
            string textMember;
            string typeNameMember;
            // Only the exact string "English" selects the En display columns; any other language
            // value falls back to the Cn columns and cText.
            if (this.frmdata.cLanguage.Equals("English"))
            {
                nameMember = "cNameEn";
                textMember = "cTextEn";
                typeNameMember = "cTypenameEn";
            }
            else
            {
                nameMember = "cNameCn";
                textMember = "cText";
                typeNameMember = "cTypeNameCn";
            }
            this.numericUpDown9.Minimum = new decimal(minValue);
            // The text boxes edit the current row's columns directly. textBox7 shows
            // controller_type and is the one text box that makeedit unlocks only under a
            // condition.
            this.textBox1.DataBindings.Add(new Binding("Text", this.dr, "cCode"));
            this.textBox2.DataBindings.Add(new Binding("Text", this.dr, "cNameCn"));
            this.textBox3.DataBindings.Add(new Binding("Text", this.dr, "cNameEn"));
            this.textBox4.DataBindings.Add(new Binding("Text", this.dr, "cRange"));
            this.textBox5.DataBindings.Add(new Binding("Text", this.dr, "cNoteCn"));
            this.textBox6.DataBindings.Add(new Binding("Text", this.dr, "cNoteEn"));
            this.textBox7.DataBindings.Add(new Binding("Text", this.dr, "controller_type"));
            this.textBox8.DataBindings.Add(new Binding("Text", this.dr, "cUnit"));
            this.txtTotal.DataBindings.Add(new Binding("Text", this.dr, "cCal"));
            string typeFilter = "controller_type = '" + this.controller_type + "'";
            // These four combos are cleared before binding so they start with no selection; their
            // Text bindings then fill them from the current row.
            this.comboBox1.SelectedIndex = -1;
            this.comboBox5.SelectedIndex = -1;
            this.comboBox6.SelectedIndex = -1;
            this.comboBox12.SelectedIndex = -1;
            this.comboBox1.DataBindings.Add(new Binding("Text", this.dr, "cJkType"));
            this.comboBox5.DataBindings.Add(new Binding("Text", this.dr, "cType1"));
            this.comboBox6.DataBindings.Add(new Binding("Text", this.dr, "cReadonly"));
            this.comboBox12.DataBindings.Add(new Binding("Text", this.dr, "cEncoding"));
            this.numericUpDown1.DataBindings.Add(new Binding("Value", this.dr, "iAdress"));
            this.numericUpDown2.DataBindings.Add(new Binding("Text", this.dr, "dPreValue"));
            this.numericUpDown3.DataBindings.Add(new Binding("Text", this.dr, "iPoint"));
            this.numericUpDown4.DataBindings.Add(new Binding("Text", this.dr, "iLenght"));
            this.numericUpDown5.DataBindings.Add(new Binding("Text", this.dr, "iDispNumber"));
            this.numericUpDown6.DataBindings.Add(new Binding("Text", this.dr, "dValue"));
            this.numericUpDown7.DataBindings.Add(new Binding("Text", this.dr, "dDispRate"));
            this.numericUpDown8.DataBindings.Add(new Binding("Text", this.dr, "dMax"));
            this.numericUpDown9.DataBindings.Add(new Binding("Text", this.dr, "dMin"));
            this.numericUpDown10.DataBindings.Add(new Binding("Text", this.dr, "dInvalidation"));
            this.numericUpDown11.DataBindings.Add(new Binding("Text", this.dr, "iDispNumber1"));
            this.numericUpDown12.DataBindings.Add(new Binding("Value", this.dr, "iMarkValue"));
            this.nudAdr0.DataBindings.Add(new Binding("Value", this.dr, "iAdr0"));
            this.nudAdr1.DataBindings.Add(new Binding("Value", this.dr, "iAdr1"));
            this.nudAdr2.DataBindings.Add(new Binding("Value", this.dr, "iAdr2"));
            this.nudAdr3.DataBindings.Add(new Binding("Value", this.dr, "iAdr3"));
            this.nudAdr4.DataBindings.Add(new Binding("Value", this.dr, "iAdr4"));
            this.nudAdr5.DataBindings.Add(new Binding("Value", this.dr, "iAdr5"));
            this.nudAdr6.DataBindings.Add(new Binding("Value", this.dr, "iAdr6"));
            this.nudAdr7.DataBindings.Add(new Binding("Value", this.dr, "iAdr7"));
            this.nudAdr8.DataBindings.Add(new Binding("Value", this.dr, "iAdr8"));
            this.nudAdr9.DataBindings.Add(new Binding("Value", this.dr, "iAdr9"));
            // The check boxes bind the flag columns. checkBox1, checkBox2 and checkBox4 also fire
            // the CheckedChanged handlers below, which clear the matching dynamic combo when the
            // box is unchecked.
            this.checkBox1.DataBindings.Add(new Binding("Checked", this.dr, "bControlUnit"));
            this.checkBox2.DataBindings.Add(new Binding("Checked", this.dr, "bControlValue"));
            this.checkBox3.DataBindings.Add(new Binding("Checked", this.dr, "bMarkValue"));
            this.checkBox4.DataBindings.Add(new Binding("Checked", this.dr, "bControlInput"));
            this.chkTotal.DataBindings.Add(new Binding("Checked", this.dr, "bTotal"));
            // Each lookup combo gets its own DataView, even where the filter is identical
            // (unitView, valueView, bfbView, inputView). Combos bound to the same list object
            // share one currency manager, so picking an item in one would move the others.
            DataView typeView = new DataView(this.dsSys1.dtType, typeFilter, "iDispNumber", DataViewRowState.CurrentRows);
            DataView unitView = new DataView(this.dsSys1.dtAdr, setupFilter, "cCode", DataViewRowState.CurrentRows);
            DataView valueView = new DataView(this.dsSys1.dtAdr, setupFilter, "cCode", DataViewRowState.CurrentRows);
            DataView bfbView = new DataView(this.dsSys1.dtAdr, setupFilter, "cCode", DataViewRowState.CurrentRows);
            DataView inputView = new DataView(this.dsSys1.dtAdr, setupFilter, "cCode", DataViewRowState.CurrentRows);
            // dr9 holds the combo-data entries for this controller type, sorted by iComboDataId,
            // the key that comboBox9 writes to the row.
            this.dr9 = new DataView(this.dsSys1.dtComboData, typeFilter, "iComboDataId", DataViewRowState.CurrentRows);
            DataView groupView = new DataView(this.dsSys1.dtAdr, groupFilter, "cCode", DataViewRowState.CurrentRows);
            this.comboBox2.DataSource = typeView;
            this.comboBox2.ValueMember = "cType";
            this.comboBox3.DataSource = unitView;
            this.comboBox3.ValueMember = "cCode";
            this.comboBox4.DataSource = valueView;
            this.comboBox4.ValueMember = "cCode";
            this.comboBox8.DataSource = bfbView;
            this.comboBox8.ValueMember = "cCode";
            this.comboBox9.DataSource = this.dr9;
            this.comboBox9.ValueMember = "iComboDataId";
            this.comboBox11.DataSource = groupView;
            this.comboBox11.ValueMember = "cCode";
            this.comboBox14.DataSource = inputView;
            this.comboBox14.ValueMember = "cCode";
            // DisplayMember uses the language column chosen above while ValueMember stays the key
            // column, so the language changes only what the list shows, not what is stored in the
            // row.
            this.comboBox2.DisplayMember = typeNameMember;
            this.comboBox3.DisplayMember = nameMember;
            this.comboBox4.DisplayMember = nameMember;
            this.comboBox14.DisplayMember = nameMember;
            this.comboBox8.DisplayMember = nameMember;
            this.comboBox9.DisplayMember = textMember;
            this.comboBox11.DisplayMember = nameMember;
            // Setting DataSource selects the first list item automatically. Clearing to -1 before
            // the SelectedValue bindings keeps that item from showing as a choice for a row that
            // has none.
            this.comboBox2.SelectedIndex = -1;
            this.comboBox3.SelectedIndex = -1;
            this.comboBox4.SelectedIndex = -1;
            this.comboBox8.SelectedIndex = -1;
            this.comboBox11.SelectedIndex = -1;
            this.comboBox14.SelectedIndex = -1;
            // SelectedValue bindings store the chosen key (cType, cCode or iComboDataId) in the
            // row's column, not the displayed name.
            this.comboBox2.DataBindings.Add(new Binding("SelectedValue", this.dr, "cType"));
            this.comboBox3.DataBindings.Add(new Binding("SelectedValue", this.dr, "cDynamicUnit"));
            this.comboBox4.DataBindings.Add(new Binding("SelectedValue", this.dr, "cDynamicValue"));
            this.comboBox8.DataBindings.Add(new Binding("SelectedValue", this.dr, "cBfbBzItem"));
            this.comboBox9.DataBindings.Add(new Binding("SelectedValue", this.dr, "iComboDataId"));
            this.comboBox11.DataBindings.Add(new Binding("SelectedValue", this.dr, "cGroup"));
            this.comboBox14.DataBindings.Add(new Binding("SelectedValue", this.dr, "cDynamicInput"));
            this.comboBox7.SelectedIndex = -1;
            // comboBox7 and comboBox10 bind Text rather than SelectedValue. Changes to
            // comboBox10's text run comboBox10_TextChanged, which swaps panels for sub-items.
            this.comboBox7.DataBindings.Add(new Binding("Text", this.dr, "cBfb"));
            this.comboBox10.SelectedIndex = -1;
            this.comboBox10.DataBindings.Add(new Binding("Text", this.dr, "cSubItem"));
            // The form opens read-only. When the filtered view is empty (Position is -1), btnnew
            // adds a first row with default values and switches to edit mode.
            this.makeedit(true);
            if (this.myBindingBase.Position < 0)
            {
                this.btnnew();
            }
            this.numericUpDown1.Leave += this.nud_Leave;
            this.numericUpDown2.Leave += this.nud_Leave;
            this.numericUpDown3.Leave += this.nud_Leave;
            this.numericUpDown4.Leave += this.nud_Leave;
            this.numericUpDown5.Leave += this.nud_Leave;
            this.numericUpDown6.Leave += this.nud_Leave;
            this.numericUpDown7.Leave += this.nud_Leave;
            this.numericUpDown8.Leave += this.nud_Leave;
            this.numericUpDown9.Leave += this.nud_Leave;
            this.numericUpDown10.Leave += this.nud_Leave;
            this.numericUpDown11.Leave += this.nud_Leave;
            this.numericUpDown12.Leave += this.nud_Leave;
            this.nudAdr0.Leave += this.nud_Leave;
            this.nudAdr1.Leave += this.nud_Leave;
            this.nudAdr2.Leave += this.nud_Leave;
            this.nudAdr3.Leave += this.nud_Leave;
            this.nudAdr4.Leave += this.nud_Leave;
            this.nudAdr5.Leave += this.nud_Leave;
            this.nudAdr6.Leave += this.nud_Leave;
            this.nudAdr7.Leave += this.nud_Leave;
            this.nudAdr8.Leave += this.nud_Leave;
            this.nudAdr9.Leave += this.nud_Leave;
            this.definedrid();
            this.setpanelshow1(true);
            // Subscribed only after the bindings and any initial new row are in place, so the
            // positioning done by btnnew above does not run Current_Changed.
            this.myBindingBase.CurrentChanged += this.Current_Changed;
            this.dataGrid1.TableStyles.Add(this.frmdata.define_dtAdr_gcs());
        }

        private void numericudChecktext()
        {
        }

        /// <summary>
        /// Resyncs the combos each time the binding position moves to another row. A bound ComboBox
        /// whose column is DBNull keeps its previous selection, so each null column is cleared by
        /// hand. Without this, the previous row's type, group or dynamic item would stay on screen
        /// and could be written into this row.
        /// </summary>
        private void Current_Changed(object sender, EventArgs e)
        {
            // Nothing to resync when the view is empty or has no current row.
            if (this.myBindingBase.Position < 0 || this.myBindingBase.Count == 0)
            {
                return;
            }
            DataRowView dataRowView = this.myBindingBase.Current as DataRowView;
            if (dataRowView["cJkType"] == DBNull.Value)
            {
                this.comboBox1.SelectedIndex = -1;
            }
            if (dataRowView["cType1"] == DBNull.Value)
            {
                this.comboBox5.SelectedIndex = -1;
            }
            if (dataRowView["cReadonly"] == DBNull.Value)
            {
                this.comboBox6.SelectedIndex = -1;
            }
            if (dataRowView["cBfb"] == DBNull.Value)
            {
                this.comboBox7.SelectedIndex = -1;
            }
            // A null cEncoding is replaced by "HEX" in the row itself, which marks the row as
            // changed, and comboBox12 shows its first item.
            if (dataRowView["cEncoding"] == null || dataRowView["cEncoding"] == DBNull.Value)
            {
                dataRowView["cEncoding"] = "HEX";
                this.comboBox12.SelectedIndex = 0;
            }
            if (dataRowView["cType"] == DBNull.Value)
            {
                this.comboBox2.SelectedIndex = -1;
            }
            if (dataRowView["cDynamicUnit"] == DBNull.Value)
            {
                this.comboBox3.SelectedIndex = -1;
            }
            if (dataRowView["cDynamicValue"] == DBNull.Value)
            {
                this.comboBox4.SelectedIndex = -1;
            }
            if (dataRowView["cDynamicInput"] == DBNull.Value)
            {
                this.comboBox14.SelectedIndex = -1;
            }
            if (dataRowView["cBfbBzItem"] == DBNull.Value)
            {
                this.comboBox8.SelectedIndex = -1;
            }
            if (dataRowView["cGroup"] == DBNull.Value)
            {
                this.comboBox11.SelectedIndex = -1;
            }
            if (dataRowView["cSubItem"] == DBNull.Value)
            {
                this.comboBox10.SelectedIndex = -1;
            }
            // Removes any text highlight the combos picked up when their values changed.
            this.setcombobox();
        }

        /// <summary>
        /// The case is the clicked button's index in toolBar1.Buttons, so reordering the buttons
        /// changes which action runs. Indexes 0–3 move to the first, previous, next and last row; 5
        /// adds a row, 6 edits, 8 deletes, 9 undoes, 11 saves and 12 closes; 4, 7 and 10 do
        /// nothing.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            switch (this.toolBar1.Buttons.IndexOf(e.Button))
            {
                case 0:
                    // Each move first ends the current edit and accepts every dtAdr change. Edits
                    // to the row being left survive the move, and an undo afterwards can roll back
                    // only the changes made after this point.
                    this.myBindingBase.EndCurrentEdit();
                    this.dsSys1.dtAdr.AcceptChanges();
                    this.myBindingBase.Position = 0;
                    this.setcom();
                    break;
                case 1:
                    // Previous acts only from position 1 onward; at the first row (position 0) the
                    // click does nothing.
                    if (this.myBindingBase.Position >= 1)
                    {
                        this.myBindingBase.EndCurrentEdit();
                        this.dsSys1.dtAdr.AcceptChanges();
                        this.myBindingBase.Position--;
                        this.setcom();
                    }
                    break;
                case 2:
                    {
                        // Example: with 5 rows, lastIndex is 4, so Next acts at positions 0 to 3
                        // and is ignored at position 4.
                        int lastIndex = this.myBindingBase.Count - 1;
                        if (this.myBindingBase.Position < lastIndex)
                        {
                            this.myBindingBase.EndCurrentEdit();
                            this.dsSys1.dtAdr.AcceptChanges();
                            this.myBindingBase.Position++;
                            this.setcom();
                        }
                        break;
                    }
                case 3:
                    this.myBindingBase.EndCurrentEdit();
                    this.dsSys1.dtAdr.AcceptChanges();
                    this.myBindingBase.Position = this.myBindingBase.Count - 1;
                    this.setcom();
                    break;
                case 4:
                    break;
                case 5:
                    this.btnnew();
                    this.setcom();
                    break;
                case 6:
                    this.makeedit(false);
                    this.setcom();
                    break;
                case 7:
                    break;
                case 8:
                    this.btndelete();
                    this.setcom();
                    break;
                case 9:
                    // RejectChanges rolls back every dtAdr change since the last AcceptChanges,
                    // not only the current row's. A row added by btnnew and not yet left or saved
                    // is removed, and a row deleted since then comes back.
                    this.dsSys1.dtAdr.RejectChanges();
                    this.setcom();
                    break;
                case 10:
                    break;
                case 11:
                    this.btnsave();
                    break;
                case 12:
                    base.Close();
                    break;
            }
            // Runs after every button, including Close and the buttons that do nothing.
            this.setcombobox();
        }

        /// <summary>
        /// Switches the edit controls between read-only (boolread true) and editable, and records
        /// the editable state in bedit. Numeric boxes are disabled as well as made read-only. The
        /// chkBit boxes only change their enabled state here, because this form sets up no binding
        /// for them.
        /// </summary>
        private void makeedit(bool boolread)
        {
            this.bedit = !boolread;
            this.textBox1.ReadOnly = boolread;
            this.textBox2.ReadOnly = boolread;
            this.textBox3.ReadOnly = boolread;
            this.textBox4.ReadOnly = boolread;
            this.textBox5.ReadOnly = boolread;
            this.textBox6.ReadOnly = boolread;
            this.textBox8.ReadOnly = boolread;
            this.txtTotal.ReadOnly = boolread;
            this.numericUpDown1.Enabled = !boolread;
            this.numericUpDown1.ReadOnly = boolread;
            this.numericUpDown2.Enabled = !boolread;
            this.numericUpDown2.ReadOnly = boolread;
            this.numericUpDown3.Enabled = !boolread;
            this.numericUpDown3.ReadOnly = boolread;
            this.numericUpDown4.Enabled = !boolread;
            this.numericUpDown4.ReadOnly = boolread;
            this.numericUpDown5.Enabled = !boolread;
            this.numericUpDown5.ReadOnly = boolread;
            this.numericUpDown6.Enabled = !boolread;
            this.numericUpDown6.ReadOnly = boolread;
            this.numericUpDown7.Enabled = !boolread;
            this.numericUpDown7.ReadOnly = boolread;
            this.numericUpDown8.Enabled = !boolread;
            this.numericUpDown8.ReadOnly = boolread;
            this.numericUpDown9.Enabled = !boolread;
            this.numericUpDown9.ReadOnly = boolread;
            this.numericUpDown10.Enabled = !boolread;
            this.numericUpDown10.ReadOnly = boolread;
            this.numericUpDown11.Enabled = !boolread;
            this.numericUpDown11.ReadOnly = boolread;
            this.numericUpDown12.Enabled = !boolread;
            this.numericUpDown12.ReadOnly = boolread;
            this.nudAdr0.Enabled = !boolread;
            this.nudAdr0.ReadOnly = boolread;
            this.nudAdr1.Enabled = !boolread;
            this.nudAdr1.ReadOnly = boolread;
            this.nudAdr2.Enabled = !boolread;
            this.nudAdr2.ReadOnly = boolread;
            this.nudAdr3.Enabled = !boolread;
            this.nudAdr3.ReadOnly = boolread;
            this.nudAdr4.Enabled = !boolread;
            this.nudAdr4.ReadOnly = boolread;
            this.nudAdr5.Enabled = !boolread;
            this.nudAdr5.ReadOnly = boolread;
            this.nudAdr6.Enabled = !boolread;
            this.nudAdr6.ReadOnly = boolread;
            this.nudAdr7.Enabled = !boolread;
            this.nudAdr7.ReadOnly = boolread;
            this.nudAdr8.Enabled = !boolread;
            this.nudAdr8.ReadOnly = boolread;
            this.nudAdr9.Enabled = !boolread;
            this.nudAdr9.ReadOnly = boolread;
            this.comboBox1.Enabled = !boolread;
            this.comboBox2.Enabled = !boolread;
            this.comboBox3.Enabled = !boolread;
            this.comboBox4.Enabled = !boolread;
            this.comboBox5.Enabled = !boolread;
            this.comboBox6.Enabled = !boolread;
            this.comboBox7.Enabled = !boolread;
            this.comboBox8.Enabled = !boolread;
            this.comboBox9.Enabled = !boolread;
            this.comboBox10.Enabled = !boolread;
            this.comboBox11.Enabled = !boolread;
            this.comboBox12.Enabled = !boolread;
            this.comboBox14.Enabled = !boolread;
            this.checkBox1.Enabled = !boolread;
            this.checkBox2.Enabled = !boolread;
            this.checkBox3.Enabled = !boolread;
            this.checkBox4.Enabled = !boolread;
            this.chkTotal.Enabled = !boolread;
            this.chkBit0.Enabled = !boolread;
            this.chkBit1.Enabled = !boolread;
            this.chkBit2.Enabled = !boolread;
            this.chkBit3.Enabled = !boolread;
            this.chkBit4.Enabled = !boolread;
            this.chkBit5.Enabled = !boolread;
            this.chkBit6.Enabled = !boolread;
            this.chkBit7.Enabled = !boolread;
            this.chkBit8.Enabled = !boolread;
            this.chkBit9.Enabled = !boolread;
            this.chkBit10.Enabled = !boolread;
            this.chkBit11.Enabled = !boolread;
            this.chkBit12.Enabled = !boolread;
            this.chkBit13.Enabled = !boolread;
            this.chkBit14.Enabled = !boolread;
            this.chkBit15.Enabled = !boolread;
            // textBox7, which holds controller_type, follows the mode only when a file exists at
            // this fixed path; otherwise this method leaves its ReadOnly setting alone.
            if (File.Exists("C:\\jamskin"))
            {
                this.textBox7.ReadOnly = boolread;
            }
        }

        /// <summary>
        /// Accepts pending edits, appends a row to dr, gives it the lowest free two-digit code and
        /// default values, then enters edit mode and moves the binding to the new row.
        /// </summary>
        private void btnnew()
        {
            this.myBindingBase.EndCurrentEdit();
            this.dsSys1.dtAdr.AcceptChanges();
            DataRowView dataRowView = this.dr.AddNew();
            int code = 1;
            int candidate = 1;
            // dr.Find searches the cCode sort key within dr's controller_type filter, so codes are
            // unique only per controller type. Example: with "01", "02" and "04" present, 1 and 2
            // are found and 3 is not, so the row gets "03". PadLeft(2) pads only single digits, so
            // codes of 100 and up stay as they are.
            if (this.dr.Find(candidate.ToString().PadLeft(2, '0')) >= 0)
            {
                do
                {
                    code++;
                    candidate = code;
                } while (this.dr.Find(candidate.ToString().PadLeft(2, '0')) >= 0);
            }
            // The defaults give a display rate of 1, a dMin to dMax range of 0 to 9999, a
            // dInvalidation of 99999, cleared flags and empty dynamic unit and value links.
            dataRowView["controller_type"] = this.controller_type;
            int newCode = code;
            dataRowView["cCode"] = newCode.ToString().PadLeft(2, '0');
            dataRowView["iAdress"] = 0;
            dataRowView["dPreValue"] = 0;
            dataRowView["iPoint"] = 0;
            dataRowView["iDispNumber"] = 0;
            dataRowView["iDispNumber1"] = 0;
            dataRowView["dValue"] = 0;
            dataRowView["dDispRate"] = 1;
            dataRowView["bControlUnit"] = 0;
            dataRowView["bControlValue"] = 0;
            dataRowView["cDynamicUnit"] = "";
            dataRowView["cDynamicValue"] = "";
            dataRowView["dMax"] = 9999;
            dataRowView["dMin"] = 0;
            dataRowView["dInvalidation"] = 99999;
            dataRowView["bMarkValue"] = 0;
            dataRowView["bControlInput"] = 0;
            // EndEdit commits the new row into dtAdr as an added row, and the cCode sort then
            // places it by its code.
            dataRowView.EndEdit();
            this.makeedit(false);
            // Because dr is sorted by cCode, Find returns the row's index in the view, which is
            // also the binding position. Example: with "01", "02" and "04" present, the new "03"
            // is at index 2.
            this.myBindingBase.Position = this.dr.Find(dataRowView["cCode"]);
        }

        private void endedit()
        {
        }

        /// <summary>
        /// Ends the edit, accepts all changes and writes the whole dataset (every table, not only
        /// dtAdr) to frmdata.gcSetupFile, then returns to read-only. After the AcceptChanges here,
        /// undo (button 9) can no longer roll back what was saved.
        /// </summary>
        private void btnsave()
        {
            this.myBindingBase.EndCurrentEdit();
            this.dsSys1.dtAdr.AcceptChanges();
            this.dsSys1.WriteXml(this.frmdata.gcSetupFile);
            this.makeedit(true);
        }

        private void btndelete()
        {
            string text = "Are You Sure?";
            string caption = "Becareful! ";
            // Cancel is the default button, so only an explicit OK deletes. Delete marks the
            // current row deleted and drops it from dr. The row leaves dtAdr at the next
            // AcceptChanges (navigation, new or save), and undo can restore it before then.
            if (MessageBox.Show(this, text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.OK)
            {
                (this.myBindingBase.Current as DataRowView).Delete();
            }
        }

        private void nud_TextChanged(object sender, EventArgs e)
        {
        }

        private void nud_Leave(object sender, EventArgs e)
        {
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a dataGrid1 column style showing code, both names, type, read mode and address. A
        /// DataGrid applies the style only to a source whose list name matches MappingName
        /// "dtSetItem".
        /// </summary>
        private void definedrid()
        {
            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
            dataGridTableStyle.DataGrid = this.dataGrid1;
            dataGridTableStyle.HeaderForeColor = SystemColors.ControlText;
            dataGridTableStyle.MappingName = "dtSetItem";
            DataGridTextBoxColumn dataGridTextBoxColumn = new DataGridTextBoxColumn();
            dataGridTextBoxColumn.Format = "";
            dataGridTextBoxColumn.HeaderText = "Code";
            dataGridTextBoxColumn.MappingName = "cCode";
            dataGridTextBoxColumn.Width = 75;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn);
            DataGridTextBoxColumn dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn2.Format = "";
            dataGridTextBoxColumn2.HeaderText = "Name_Chinese";
            dataGridTextBoxColumn2.MappingName = "cNameCn";
            dataGridTextBoxColumn2.Width = 100;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn2);
            DataGridTextBoxColumn dataGridTextBoxColumn3 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn3.Format = "";
            dataGridTextBoxColumn3.HeaderText = "Name_English";
            dataGridTextBoxColumn3.MappingName = "cNameEn";
            dataGridTextBoxColumn3.Width = 100;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn3);
            DataGridTextBoxColumn dataGridTextBoxColumn4 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn4.Format = "";
            dataGridTextBoxColumn4.HeaderText = "Type";
            dataGridTextBoxColumn4.MappingName = "cType";
            dataGridTextBoxColumn4.Width = 100;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn4);
            DataGridTextBoxColumn dataGridTextBoxColumn5 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn5.Format = "";
            dataGridTextBoxColumn5.HeaderText = "Read Mode";
            dataGridTextBoxColumn5.MappingName = "cJkType";
            dataGridTextBoxColumn5.Width = 100;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn5);
            DataGridTextBoxColumn dataGridTextBoxColumn6 = new DataGridTextBoxColumn();
            // Format "X" shows iAdress in hexadecimal, so an address of 255 appears as FF.
            dataGridTextBoxColumn6.Format = "X";
            dataGridTextBoxColumn6.HeaderText = "Address";
            dataGridTextBoxColumn6.MappingName = "iAdress";
            dataGridTextBoxColumn6.Width = 75;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn6);
            this.dataGrid1.TableStyles.Add(dataGridTableStyle);
        }

        /// <summary>
        /// Unchecking puts an empty value into comboBox3's SelectedValue, which drops the dynamic
        /// unit link. panel21 is shown only while the box is checked, and the Visible comparison
        /// skips a redundant assignment.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBox1.Checked)
            {
                this.comboBox3.SelectedValue = "";
            }
            if (this.panel21.Visible != this.checkBox1.Checked)
            {
                this.panel21.Visible = this.checkBox1.Checked;
            }
        }

        /// <summary>
        /// Works like checkBox1: unchecking empties comboBox4's dynamic value link, and panel22
        /// follows the box.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBox2.Checked)
            {
                this.comboBox4.SelectedValue = "";
            }
            if (this.panel22.Visible != this.checkBox2.Checked)
            {
                this.panel22.Visible = this.checkBox2.Checked;
            }
        }

        /// <summary>
        /// Unchecking empties comboBox14's dynamic input link; this box has no panel to show or
        /// hide.
        /// </summary>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBox4.Checked)
            {
                this.comboBox14.SelectedValue = "";
            }
        }

        /// <summary>
        /// Runs after navigation, new, edit, delete and undo. It clears the dynamic unit, value and
        /// input combos whose enabling check box is off, so a stale selection from another row is
        /// not shown while the flag is unset.
        /// </summary>
        private void setcom()
        {
            if (!this.checkBox1.Checked)
            {
                this.comboBox3.SelectedIndex = -1;
            }
            if (!this.checkBox2.Checked)
            {
                this.comboBox4.SelectedIndex = -1;
            }
            if (!this.checkBox4.Checked)
            {
                this.comboBox14.SelectedIndex = -1;
            }
        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void setpanelshow1(bool bshow)
        {
        }

        /// <summary>
        /// Paint runs on every repaint, so the combo highlights are cleared again each time the
        /// form redraws.
        /// </summary>
        private void frmSetItem_Paint(object sender, PaintEventArgs e)
        {
            this.setcombobox();
        }

        /// <summary>
        /// Sets SelectionLength to 0 on comboBox1 through comboBox14 except comboBox13, so none of
        /// them shows highlighted text. It runs on every paint, after each toolbar click and after
        /// each row change.
        /// </summary>
        private void setcombobox()
        {
            this.comboBox1.SelectionLength = 0;
            this.comboBox2.SelectionLength = 0;
            this.comboBox3.SelectionLength = 0;
            this.comboBox4.SelectionLength = 0;
            this.comboBox5.SelectionLength = 0;
            this.comboBox6.SelectionLength = 0;
            this.comboBox7.SelectionLength = 0;
            this.comboBox8.SelectionLength = 0;
            this.comboBox9.SelectionLength = 0;
            this.comboBox10.SelectionLength = 0;
            this.comboBox11.SelectionLength = 0;
            this.comboBox12.SelectionLength = 0;
            this.comboBox14.SelectionLength = 0;
        }

        private void comboBox2_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Text that is exactly "true" (case-sensitive) switches to the sub-item layout: panel37
        /// and panel33 are shown and panel12 is hidden. Any other text, including an empty one,
        /// restores the opposite layout.
        /// </summary>
        private void comboBox10_TextChanged(object sender, EventArgs e)
        {
            int emptyCount = 0;
            int defaultCount = 1;
            if (this.comboBox10.Text.Equals("true"))
            {
                // Example: when comboBox10 changes to "true" while numericUpDown11 reads 0, the
                // value is raised to defaultCount, 1; a nonzero value is kept as it is.
                if (this.numericUpDown11.Value == emptyCount)
                {
                    decimal newCount = defaultCount;
                    this.numericUpDown11.Value = newCount;
                }
                if (!this.panel37.Visible)
                {
                    this.panel37.Visible = true;
                }
                if (!this.panel33.Visible)
                {
                    this.panel33.Visible = true;
                }
                if (this.panel12.Visible)
                {
                    this.panel12.Visible = false;
                    return;
                }
            }
            else
            {
                if (this.panel37.Visible)
                {
                    this.panel37.Visible = false;
                }
                if (this.panel33.Visible)
                {
                    this.panel33.Visible = false;
                }
                if (!this.panel12.Visible)
                {
                    this.panel12.Visible = true;
                }
            }
        }
    }
}
