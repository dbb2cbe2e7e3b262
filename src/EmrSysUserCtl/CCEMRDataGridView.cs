using System.Windows.Forms;

namespace ELBEREX.EmrSysUserCtl
{
    /// <summary>
    /// The EMR's grid. After RegisterExistHeaderColumn the columns set up in the designer are its
    /// only ones: binding a source fills them by DataPropertyName and adds none.
    /// </summary>
    public class CCEMRDataGridView : DataGridView
    {
        public void RegisterExistHeaderColumn()
        {
            AutoGenerateColumns = false;
        }
    }
}
