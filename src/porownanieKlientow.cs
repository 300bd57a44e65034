/*
 * Pairs new service clients with SAP clients. The top grid lists the service clients. When a row
 * is entered there, the bottom grid shows only the SAP rows whose id matches. Clicking the button
 * copies the chosen SAP row's kunnr onto the service client, clears its sent_to_sap flag and saves
 * it. The matched row is then removed and the filter refreshed. ok tells the caller that at least
 * one client was saved.
 */
using System;
using System.Windows.Forms;
using System.Data;
using servis.classes;
using servis.controls;

namespace servis
{
    public partial class porownanieKlientow : myForm
    {
        public bool ok = false;
        DataTable dtSrv;
        DataTable dtSAP;

        private myGrid dgSrv;
        private myGrid dgSAP;
        private DataGridViewTextBoxColumn clNazwa1;
        private DataGridViewTextBoxColumn clKod1;
        private DataGridViewTextBoxColumn clMiasto1;
        private DataGridViewTextBoxColumn clUlica1;
        private DataGridViewTextBoxColumn clNip1;
        private DataGridViewTextBoxColumn clId1;
        private myButton btTen;
        private Label label1;
        private Label label2;
        private DataGridViewTextBoxColumn clNazwa2;
        private DataGridViewTextBoxColumn clKod2;
        private DataGridViewTextBoxColumn clMiasto2;
        private DataGridViewTextBoxColumn clUlica2;
        private DataGridViewTextBoxColumn clId2;
        private DataGridViewTextBoxColumn clLp;
        private DataGridViewTextBoxColumn clNip;
        private DataGridViewTextBoxColumn clKunnr;
        private DataGridViewTextBoxColumn clTel;

        public porownanieKlientow(DataTable dtSrv, DataTable dtSAP)
        {
            InitializeComponent();

            this.dtSAP = dtSAP;
            this.dtSrv = dtSrv;

            dgSrv.DataSource = dtSrv;
            dgSAP.DataSource = dtSAP;
        }

        private void dgSrv_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // CopyToDataTable throws when no SAP row matches, and the catch then shows an
                // empty copy of the dtSAP schema.
                dgSAP.DataSource = dtSAP.Select("id = " + dgSrv["clId1",e.RowIndex].Value).CopyToDataTable();
            }
            catch
            {
                dgSAP.DataSource = dtSAP.Clone();
            }
        }

        private void porownanieKlientow_Load(object sender, EventArgs e)
        {
            // With null arguments, reading e.RowIndex throws, so the catch leaves the bottom grid
            // empty when the form opens.
            dgSrv_RowEnter(null, null);
        }

        private void btTen_Click(object sender, EventArgs e)
        {
            try
            {
                klient ot_k = new klient();
                // A null or non-Int32 id, or no current row, throws and ends in the message below.
                ot_k.GetKlientFromServis((Int32)dgSAP.CurrentRow.Cells["clId2"].Value);

                ot_k.sent_to_sap = false;
                ot_k.kunnr = dgSAP.CurrentRow.Cells["clKunnr"].Value.ToString();
                ot_k.Update();

                dgSrv.Rows.RemoveAt(dgSrv.CurrentRow.Index);
                // After the removal the SAP filter follows the new current row, or empties when
                // none is left.
                dgSrv_RowEnter(dgSrv, dgSrv.CurrentRow == null ? null : new DataGridViewCellEventArgs(0, dgSrv.CurrentRow.Index));
                ok = true;

                if (dgSrv.Rows.Count == 0)
                {
                    // Once every service row is matched, today's short date goes into
                    // ost_data_imp_klient of the konfig row with idu = 0.
                    MainForm.db.SQLCmd("UPDATE konfig SET ost_data_imp_klient = '" + DateTime.Today.ToShortDateString() + "' WHERE idu = 0");
                }

            }
            catch
            {
                MessageBox.Show("Wybierz klienta z SAP");
            }
        }
    }
}
