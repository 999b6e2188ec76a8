namespace Evdania.Kosim.View
{
  partial class ParametersatzTWAbflussspendeSelectControl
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
      this.listBoxParametersatzTWAbflussspende = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // listBoxParametersatzTWAbflussspende
      // 
      this.listBoxParametersatzTWAbflussspende.Location = new System.Drawing.Point(0, 0);
      this.listBoxParametersatzTWAbflussspende.Name = "listBoxParametersatzTWAbflussspende";
      this.listBoxParametersatzTWAbflussspende.Size = new System.Drawing.Size(144, 134);
      this.listBoxParametersatzTWAbflussspende.TabIndex = 0;
      // 
      // ParametersatzTWAbflussspendeSelectControl
      // 
      this.Controls.Add(this.listBoxParametersatzTWAbflussspende);
      this.Name = "ParametersatzTWAbflussspendeSelectControl";
      this.Size = new System.Drawing.Size(144, 136);
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.ListBox listBoxParametersatzTWAbflussspende;
  }
}
