namespace Evdania.Kosim.View
{
  partial class PeriodeSelectControl
  {
    private System.ComponentModel.Container components = null;

    protected override void Dispose (bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.listBoxPeriode = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // listBoxPeriode
      // 
      this.listBoxPeriode.Location = new System.Drawing.Point(0, 0);
      this.listBoxPeriode.Name = "listBoxPeriode";
      this.listBoxPeriode.Size = new System.Drawing.Size(248, 134);
      this.listBoxPeriode.TabIndex = 0;
      // 
      // PeriodeSelectControl
      // 
      this.Controls.Add(this.listBoxPeriode);
      this.Name = "PeriodeSelectControl";
      this.Size = new System.Drawing.Size(248, 141);
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.ListBox listBoxPeriode;
  }
}
