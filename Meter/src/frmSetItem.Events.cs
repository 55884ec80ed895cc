/*
 * Event handlers and helpers for a form that edits rows of dsSys1.dtAdr through data views and
 * grids. The type text in comboBox1 and the flag text in comboBox10 decide which panels show, and
 * setpanel33 holds that rule. numericUpDown12 and sixteen bit checkboxes update each other in both
 * directions. For a GROUP, its display number is pushed to the member rows with the same code.
 * Rows can be duplicated inside dataGrid1, imported from the second view dr1 shown in dataGrid2
 * (with codes renamed on a clash), or reverted. checkAdrdata fills null fields with defaults.
 */
using System;
using System.Data;  
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	public partial class frmSetItem : System.Windows.Forms.Form
	{
        /// <summary>
        /// Looks up the trimmed text in dr3 by that view's sort key. On a match it shows panel33 in
        /// place of panel12 and loads iDispNumber into numericUpDown5. If numericUpDown11 is still
        /// 0, it sets it to 1. Empty text or no match changes nothing.
        /// </summary>
        private void comboBox11_TextChanged(object sender, EventArgs e)
        {
            int it1=0;
            int it2=1;

            System.Data.DataRowView drr;
            int i3;
            string cString=comboBox11.Text.Trim();
            if (cString.Length>0)
            {
                // DataView.Find returns the row index, or -1 when nothing matches. It throws if
                // dr3 has no Sort set.
                i3 = dr3.Find(cString);
                if (i3>-1)
                {
                    panel33.Visible=true;
                    panel12.Visible=false;
                    drr=dr3[i3];
                    if(drr["iDispNumber"]!=DBNull.Value)
                    {
                        decimal d1=Convert.ToInt32(drr["iDispNumber"]);
                        // Assigning a value outside the spinner's Minimum..Maximum throws
                        // ArgumentOutOfRangeException.
                        numericUpDown5.Value=d1;
                    }

                    if(numericUpDown11.Value==it1)
                    {
                        decimal d2=it2;
                        numericUpDown11.Value=d2;
                    }
                }
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox1_Leave(object sender, EventArgs e)
        {

        }

        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            setpanel33();
        }

        /// <summary>
        /// String tests are exact and case-sensitive. Any type other than GROUP shows panel36. For
        /// those types, panelCombo shows only for SETUP-ComboBox. When comboBox10 reads "true",
        /// panel37 and panel33 show in place of panel12. GROUP hides panel36, panel33 and panel37,
        /// shows panel12, and leaves panelCombo as it was.
        /// </summary>
        private void setpanel33()
        {
            if(!comboBox1.Text.Equals("GROUP"))
            {
                if(panel36.Visible==false)
                {
                    panel36.Visible=true;
                }

                if(comboBox1.Text.Equals("SETUP-ComboBox"))
                {
                    panelCombo.Visible=true;
                }
                else
                {
                    panelCombo.Visible=false;
                }


                if(comboBox10.Text.Equals("true"))
                {
                    panel37.Visible=true;
                    panel33.Visible=true;
                    panel12.Visible=false;
                }
                else
                {
                    panel37.Visible=false;
                    panel33.Visible=false;
                    panel12.Visible=true;
                }
            }
            else
            {
                if(panel36.Visible==true)
                {

                    panel36.Visible=false;
                }


                    panel12.Visible=true;
                    panel33.Visible=false;
                    panel37.Visible=false;
            }
        }

        /// <summary>
        /// Runs only while editing a GROUP whose code in textBox1 is not blank. It copies the
        /// spinner value into iDispNumber of every non-GROUP dtAdr row that passes cFilter and has
        /// the same cCode. For example, code A with value 3 sets 3 on each member row coded A.
        /// </summary>
        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {
            if(comboBox1.Text.Equals("GROUP"))
            {
                if(bedit)
                {
                    string cCode=this.textBox1.Text.Trim();
                    if(cCode.Length>0)
                    {
                        string cString="";
                        // cFilter is joined straight onto "AND" with no space between them, so it
                        // must hold a condition that still parses with this text appended.
                        // Apostrophes are doubled, so O'K becomes 'O''K' inside the filter.
                        cString=cFilter+"AND cJkType <> 'GROUP' AND cCode = '"+cCode.Replace("'","''")+"'";
                        int i=Convert.ToInt32(numericUpDown5.Value);
                        DataView drd=new DataView(dsSys1.dtAdr,cString,"cCode",DataViewRowState.CurrentRows);
                        foreach(DataRowView dr1 in drd)
                        {
                            dr1["iDispNumber"]=i;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each DBNull field in every dtAdr row with a default and leaves fields that
        /// already hold a value as they are. Most numbers and flags become 0 and texts become
        /// empty. The exceptions are dDispRate 1, dMax 9999, dInvalidation 99999 and bTotal false.
        /// </summary>
        private void checkAdrdata()
        {
            foreach(DataRow drr in dsSys1.dtAdr.Rows)
            {
                if(drr["iAdress"]==DBNull.Value)
                    drr["iAdress"]=0;
                if(drr["dPreValue"]==DBNull.Value)
                    drr["dPreValue"]=0;
                if(drr["iPoint"]==DBNull.Value)
                    drr["iPoint"]=0;
                if(drr["iDispNumber"]==DBNull.Value)
                    drr["iDispNumber"]=0;
                if(drr["iDispNumber1"]==DBNull.Value)
                    drr["iDispNumber1"]=0;
                if(drr["dValue"]==DBNull.Value)
                    drr["dValue"]=0;
                if(drr["dDispRate"]==DBNull.Value)
                    drr["dDispRate"]=1;
                if(drr["cDynamicUnit"]==DBNull.Value)
                    drr["cDynamicUnit"]="";
                if(drr["cDynamicValue"]==DBNull.Value)
                    drr["cDynamicValue"]="";
                if(drr["dMax"]==DBNull.Value)
                    drr["dMax"]=9999;
                if(drr["dMin"]==DBNull.Value)
                    drr["dMin"]=0;
                if(drr["dInvalidation"]==DBNull.Value)
                    drr["dInvalidation"]=99999;
                if(drr["bControlUnit"]==DBNull.Value)
                    drr["bControlUnit"]=0;
                if(drr["bControlValue"]==DBNull.Value)
                    drr["bControlValue"]=0;
                if(drr["bMarkValue"]==DBNull.Value)
                    drr["bMarkValue"]=0;
                if(drr["iMarkValue"]==DBNull.Value)
                    drr["iMarkValue"]=0;
                if(drr["bControlInput"]==DBNull.Value)
                    drr["bControlInput"]=0;
                if(drr["cDynamicInput"]==DBNull.Value)
                    drr["cDynamicInput"]="";
				if(drr["bTotal"]==DBNull.Value)
					drr["bTotal"]=false;
                    
                if (drr["iAdr0"]==DBNull.Value)
                    drr["iAdr0"]=0;
                if (drr["iAdr1"]==DBNull.Value)
                    drr["iAdr1"]=0;
                if (drr["iAdr2"]==DBNull.Value)
                    drr["iAdr2"]=0;
                if (drr["iAdr3"]==DBNull.Value)
                    drr["iAdr3"]=0;
                if (drr["iAdr4"]==DBNull.Value)
                    drr["iAdr4"]=0;
                if (drr["iAdr5"]==DBNull.Value)
                    drr["iAdr5"]=0;
                if (drr["iAdr6"]==DBNull.Value)
                    drr["iAdr6"]=0;
                if (drr["iAdr7"]==DBNull.Value)
                    drr["iAdr7"]=0;
                if (drr["iAdr8"]==DBNull.Value)
                    drr["iAdr8"]=0;
                if (drr["iAdr9"]==DBNull.Value)
                    drr["iAdr9"]=0;
                if (drr["cCal"] == DBNull.Value)
                    drr["cCal"] = "";
 
            }
        }

        /// <summary>
        /// Checks bit box k when bit 2^k is set in the value. For example, 5 checks chkBit0 and
        /// chkBit2. Only the low sixteen bits are shown.
        /// </summary>
        private void numericUpDown12_ValueChanged(object sender, EventArgs e)
        {
            int i=Convert.ToInt32(numericUpDown12.Value);
            chkBit0.Checked=((i & 1)>0);
            chkBit1.Checked=((i & 2)>0);
            chkBit2.Checked=((i & 4)>0);
            chkBit3.Checked=((i & 8)>0);
            chkBit4.Checked=((i & 16)>0);
            chkBit5.Checked=((i & 32)>0);
            chkBit6.Checked=((i & 64)>0);
            chkBit7.Checked=((i & 128)>0);
            chkBit8.Checked=((i & 256)>0);
            chkBit9.Checked=((i & 512)>0);
            chkBit10.Checked=((i & 1024)>0);
            chkBit11.Checked=((i & 2048)>0);
            chkBit12.Checked=((i & 4096)>0);
            chkBit13.Checked=((i & 8192)>0);
            chkBit14.Checked=((i & 16384)>0);
            chkBit15.Checked=((i & 32768)>0);
        }

        /// <summary>
        /// Adds the weight of each checked box, so bits 0 and 3 give 1+8=9 and all sixteen give
        /// 65535. NumericUpDown raises ValueChanged only when the value actually changes.
        /// </summary>
        private void chkBit_CheckedChanged(object sender, EventArgs e)
        {
            int i=0;
            i=(chkBit0.Checked)?1:0;
            if(chkBit1.Checked)
                i=i+2;
            if(chkBit2.Checked)
                i=i+4;
            if(chkBit3.Checked)
                i=i+8;
            if(chkBit4.Checked)
                i=i+16;
            if(chkBit5.Checked)
                i=i+32;
            if(chkBit6.Checked)
                i=i+64;
            if(chkBit7.Checked)
                i=i+128;
            if(chkBit8.Checked)
                i=i+256;
            if(chkBit9.Checked)
                i=i+512;
            if(chkBit10.Checked)
                i=i+1024;
            if(chkBit11.Checked)
                i=i+2048;
            if(chkBit12.Checked)
                i=i+4096;
            if(chkBit13.Checked)
                i=i+8192;
            if(chkBit14.Checked)
                i=i+16384;
            if(chkBit15.Checked)
                i=i+32768;
            decimal d1=Convert.ToDecimal(i);
            numericUpDown12.Value=d1;
 
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Duplicates the rows selected in dataGrid1, which assumes grid row n is dr[n]. Copies go
        /// first into an empty clone of the table with the same schema, and only then are added to
        /// dr. Because of this order, the scan over dr never meets the rows it is adding.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            int i,n,m;
            DataView dr1;

            int iColCount=dr.Table.Columns.Count;

            dr1=dr.Table.Clone().DefaultView;
            n=0;
            while(n<dr.Count)
            {
                if(dataGrid1.IsSelected(n))
                {
                
                    DataRowView drr1=dr1.AddNew();
                    DataRowView der=dr[n];
                    for(m=0;m<iColCount;m++)
                        drr1[m]=der[m];
                    // Convert.ToString of DBNull gives an empty string, so a null code becomes
                    // "New". A code such as A1 becomes A1New.
                    drr1["cCode"]=Convert.ToString(der["cCode"])+"New";
                    drr1.EndEdit();
                }
                n=n+1;
            }
         
            i=0;
            while(i<dr1.Count)
            {
                DataRowView drr=dr.AddNew();
                DataRowView der=dr1[i];
                for(m=0;m<iColCount;m++)
                    drr[m]=der[m];
                drr.EndEdit();


                i=i+1;
            }
        }

        /// <summary>
        /// Builds the import toggle and hosts it inside toolBar1, 5 px right of toolBarButton15's
        /// left edge and 2 px from the top. The button rectangle is read once, so the toolbar must
        /// already be laid out when this is called.
        /// </summary>
        private void addtotoolbar1()
        {
            checkBoxCopy=new CheckBox();
            Rectangle rc1=toolBarButton15.Rectangle;
            Point p1=new Point(rc1.X+5,2);
            checkBoxCopy.Location=p1;
            checkBoxCopy.Name="checkBoxCopy";
            checkBoxCopy.TabIndex=1;
            checkBoxCopy.Text="显示导入数据";
            checkBoxCopy.ForeColor=Color.Blue;
            checkBoxCopy.CheckedChanged+=new EventHandler(checkBoxCopy_CheckedChanged);

            toolBar1.Controls.Add(checkBoxCopy);
        }

        /// <summary>
        /// dataGrid2 and panel39 follow the checkbox. When it is checked, the grid takes half the
        /// form height minus 35: a 600 px form gives 265. Forms 100 px tall or less get 0.
        /// </summary>
        private void checkBoxCopy_CheckedChanged(Object sender, EventArgs e)
        {
            if(dataGrid2.Visible!=checkBoxCopy.Checked)
            {
                dataGrid2.Visible=checkBoxCopy.Checked;
            }
            if(panel39.Visible!=checkBoxCopy.Checked)
            {
                panel39.Visible=checkBoxCopy.Checked;
            }

            if(checkBoxCopy.Checked)
            {
                if(this.Height>100)
                    dataGrid2.Height=(this.Height/2)-35;
                else
                    dataGrid2.Height=0;
            }
            else
            {
                dataGrid2.Height=0;
            }
        }

        /// <summary>
        /// Reverts every uncommitted edit, addition and deletion in dtAdr since the last
        /// AcceptChanges. This includes rows added by duplication or import.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            dsSys1.dtAdr.RejectChanges();
        }

        /// <summary>
        /// Imports the rows selected in dataGrid2 in two passes: first it collects them into a
        /// clone of dtAdr, then it adds them to dr under this form's controller type. Grid row i is
        /// assumed to be row i of dr1.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            int n=dr1.Count;
            // Key for Rows.Find: this form's controller type, then the code. dtAdr needs a
            // two-column primary key in that order, or Find throws.
            object[] searchTerms=
                new object[2];
            searchTerms[0]=this.controller_type;

            int i,j;
            //对象绑定
            BindingManagerBase bmb=this.BindingContext[dataGrid2.DataSource,dataGrid2.DataMember];  
            DataTable drr=dsSys1.dtAdr.Clone();//产生一张表
            DataColumnCollection drcc=dsSys1.dtAdr.Columns;

            int m=drcc.Count;

    
            for(i=0;i<n;i++)
            {
                if(dataGrid2.IsSelected(i))//记录选中 
                {
                    DataRow c3=drr.NewRow();
                    // Moving the binding position makes row i the current row of dataGrid2, which
                    // is how its DataRowView is read.
                    bmb.Position=i;//选定的记录在第几行
                    DataRowView dr3=bmb.Current as DataRowView;
                    // Rows with no controller type or no code are skipped.
                    if(dr3["controller_type"]!=Convert.DBNull
                        &&dr3["cCode"]!=Convert.DBNull)
                    {
                        for(j=0;j<m;j++)
                        {

                            DataColumn dc=drcc[j];
                            // Columns are copied by dtAdr's column names, so dataGrid2's source
                            // must contain each of them, or the indexer throws.
                            c3[dc.ColumnName]=dr3[dc.ColumnName];
                        }
                        drr.Rows.Add(c3);
                    }
                }
            }//把选定的记录付给dr口
            n=drr.Rows.Count;
            for(i=0;i<n;i++)//把dr口里面的数据付给了表数据集里
            {
                DataRow dr3=drr.Rows[i];//这里不需要"返回DataRowView",因为插入类型是 Row
                // This local dr hides the field; this.dr is the view that receives the new row.
                DataRowView dr=this.dr.AddNew();
                searchTerms[1]=dr3["cCode"];

                for(j=0;j<m;j++)
                {
                    DataColumn dc=drcc[j];
                    dr[dc.ColumnName]=dr3[dc.ColumnName];
                }

                // When the code already exists for this controller type, "_1" is appended, so P01
                // becomes P01_1. The suffixed code is not looked up again.
                if (dsSys1.dtAdr.Rows.Find(searchTerms)==null)
                {
                    dr["cCode"]=dr3["cCode"];
                }
                else
                {
                    dr["cCode"]=dr3["cCode"]+"_1";
                }

                // Overwrites the source controller type, so the imported row belongs to this
                // form's type.
                dr["controller_type"]=this.controller_type;//控制器类型
                dr.EndEdit();
            }
        }

        /// <summary>
        /// Clears the selection on each dataGrid2 row, one index per row of dr1.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int i;
            for(i=0;i<dr1.Count;i++)
            {
                dataGrid2.UnSelect(i);
            }
        }

        /// <summary>
        /// Selects each dataGrid2 row, one index per row of dr1.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int i;
            for(i=0;i<dr1.Count;i++)
            {
                dataGrid2.Select(i);
            }
        }

        /// <summary>
        /// An empty RowFilter shows every row of dr1.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            cFilter10="";
            dr1.RowFilter=cFilter10;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // Limits dr1 to the controller type chosen in comboBox13, with apostrophes doubled for
            // the filter syntax.
            cFilter10="controller_type = '"+comboBox13.Text.Replace("'","''")+"'";
            dr1.RowFilter=cFilter10;
        }

        private void comboBox13_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new type is applied only while radioButton2 is the selected option.
            if(radioButton2.Checked)
            {
                cFilter10="controller_type = '"+comboBox13.Text.Replace("'","''")+"'";
                dr1.RowFilter=cFilter10;
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
           
        }

        private void chkTotal_CheckedChanged(Object sender, EventArgs e)
        {
            setTotalDisp(chkTotal.Checked);
              
        }

        /// <summary>
        /// Shows or hides pnlTotal0 through pnlTotal10 together. Only pnlTotal0 is tested, so all
        /// eleven are assumed to share its visibility.
        /// </summary>
        private void setTotalDisp(bool bdisp)
        {
            if(pnlTotal0.Visible!=bdisp)
            {
                    pnlTotal0.Visible=bdisp;
                    pnlTotal1.Visible=bdisp;
                    pnlTotal2.Visible=bdisp;
                    pnlTotal3.Visible=bdisp;
                    pnlTotal4.Visible=bdisp;
                    pnlTotal5.Visible=bdisp;
                    pnlTotal6.Visible=bdisp;
                    pnlTotal7.Visible=bdisp;
                    pnlTotal8.Visible=bdisp;
                    pnlTotal9.Visible=bdisp;
                    pnlTotal10.Visible=bdisp;
            }
        }

        /// <summary>
        /// Toggles the formula help text. Each time it opens, it copies dataGrid1's current
        /// location and size, so it covers the grid even after a resize. The button caption
        /// switches between its open and close texts.
        /// </summary>
        private void btnCalHelp_Click(object sender, EventArgs e)
        {
            richTextBox1.Visible=richTextBox1.Visible?false:true;
            if(richTextBox1.Visible)
            {
                Point p1=dataGrid1.Location;
                richTextBox1.Location=p1;
                Size s1=dataGrid1.Size;
                richTextBox1.Size=s1;
                btnCalHelp.Text="关闭计算说明";
            }
            else
            {
                btnCalHelp.Text="计算公式说明";

            }
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // panel35 follows checkBox3.
            if(panel35.Visible!=checkBox3.Checked)
            {
                panel35.Visible=checkBox3.Checked;
            }

        }

        private void checkBox4_CheckedChanged_1(object sender, EventArgs e)
        {
            // panel28 follows checkBox4.
            if(panel28.Visible!=checkBox4.Checked)
            {
                panel28.Visible=checkBox4.Checked;
            }

        }

        /// <summary>
        /// On an explicit dispose, go() runs first, and base.Dispose(true) sits in finally so it
        /// still runs if go() throws. The finalizer path skips go().
        /// </summary>
        protected override void Dispose( bool disposing ){
            if( disposing ){
                try{
                    go();
                }
                finally{
                    base.Dispose(true);
                }
            }
            else{
                base.Dispose(false);
            }
        }
    }
	}
