namespace Evdania.Kosim.View
{
  partial class ParametersatzAbflussControl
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
      this.listBoxParametersatz = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // listBoxParametersatz
      // 
      this.listBoxParametersatz.Location = new System.Drawing.Point(0, 0);
      this.listBoxParametersatz.Name = "listBoxParametersatz";
      this.listBoxParametersatz.Size = new System.Drawing.Size(201, 147);
      this.listBoxParametersatz.TabIndex = 0;
      // 
      // ParametersatzAbflussControl
      // 
      this.Controls.Add(this.listBoxParametersatz);
      this.Name = "ParametersatzAbflussControl";
      this.Size = new System.Drawing.Size(204, 150);
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.ListBox listBoxParametersatz;
  }
}
