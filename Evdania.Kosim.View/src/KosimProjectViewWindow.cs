/*
 * Hosts one KosimProject in an MDI child window that shows either a Bemessung view or a Nachweis
 * view, picked by the static KosimProject.modus. ChangeActiveView swaps the shown view, and
 * OnLeave ends editing in the view that matches the same mode. Closing asks whether to save a
 * modified project and can be cancelled; IsOpen becomes false once a close goes through. When the
 * last MDI child closes, the main form is told through MainForm.App.UserInterfaceDown. FindWindows
 * lets callers collect every open window on a given KosimDoc.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Kosim.Data.Tools;
using Northwoods.Go;

namespace Evdania.Kosim.View;

/// <summary>
/// Summary description for KosimProjectViewWindow.
/// </summary>
public class KosimProjectViewWindow : Form {
    /// <summary>
    /// Starts true and is cleared in OnClosing only when the close is not cancelled.
    /// </summary>
    private bool isOpen = true;
    private Container components;
    private PersistWindowState windowState;
    private KosimProject kosimProject;
    private NachweisView myNachweisView;
    private BemessungView myBemessungView;

    public KosimProjectViewWindow(KosimProject kp) {
        kosimProject = kp;
        InitializeViews();

        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        // The icon is read from MainForm's resources rather than this form's own, so both windows
        // show the same icon.
        System.Resources.ResourceManager resources = new(typeof(MainForm));
        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

        // The window state helper is created after InitializeComponent and given this form and the
        // registry path it works with.
        windowState = new PersistWindowState();
        windowState.Parent = this;
        windowState.RegistryPath = @"Software\Evdania GmbH\KOSIM\Board";
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            components?.Dispose();
        }
        base.Dispose(disposing);
    }

    public void ChangeActiveView() {
        // Every control is removed first, so at most one view is shown; a mode outside the two
        // cases leaves the window empty.
        Controls.Clear();

        switch (KosimProject.modus) {
            case ModusKind.Bemessung:
                Controls.Add(myBemessungView);
                kosimProject.UpdateFormInfo(myBemessungView);
                break;
            case ModusKind.NachweisLangzeitsimulation:
                Controls.Add(myNachweisView);
                kosimProject.UpdateFormInfo(myNachweisView);
                break;
            default:
                break;
        }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(KosimProjectViewWindow));
        SuspendLayout();
        resources.ApplyResources(this, "$this");
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "KosimProjectViewWindow";
        ShowInTaskbar = false;
        ResumeLayout(false);

    }
    #endregion

    private void InitializeViews() {
    }

    public NachweisView NachweisView => myNachweisView;

    public KosimDoc KosimDoc => myNachweisView.Doc;

    public BemessungView BemessungView => myBemessungView;

    public bool IsOpen => isOpen;

    /// <summary>
    /// Raises the <see cref="Control.OnLoad"/> event.
    /// </summary>
    protected override void OnLoad(EventArgs evt) {
        base.OnLoad(evt);
    }

    /// <summary>
    /// Raises the <see cref="Control.OnLeave"/> event.
    /// </summary>
    protected override void OnLeave(EventArgs evt) {
        base.OnLeave(evt);

        // Uses the same mode switch as ChangeActiveView, so editing is ended in the view that is
        // currently shown.
        switch (KosimProject.modus) {
            case ModusKind.Bemessung:
                BemessungView.DoEndEdit();
                break;
            case ModusKind.NachweisLangzeitsimulation:
                NachweisView.DoEndEdit();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Raises the Closing event.
    /// </summary>
    protected override void OnClosing(CancelEventArgs evt) {
        base.OnClosing(evt);

        // An unmodified project closes without a prompt.
        if (kosimProject.IsModified) {
            string msg = "Save modified graph?\r\n" + KosimProject.Location;
            if (KosimProject.Location != "") {
                msg += "\r\n(" + KosimProject.Location + ") ";
            }

            // Cancel keeps the window open, No closes without saving, and Yes saves first.
            DialogResult result = MessageBox.Show(MdiParent, msg, "Closing Modified Graph",
              MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Cancel) {
                evt.Cancel = true;
            }
            else if (result == DialogResult.Yes) {
                // Saving goes through this window's project. A false return cancels
                // the close, so unsaved changes stay in the open window.
                if (!kosimProject.Save()) {
                    evt.Cancel = true;
                    return;
                }
                isOpen = false;
            }
        }
        // Also reached for unmodified projects and for the No answer, so IsOpen drops whenever no
        // handler cancelled the close.
        if (!evt.Cancel) {
            isOpen = false;
        }
    }

    protected override void OnClosed(EventArgs evt) {
        base.OnClosed(evt);

        // A count of one or less is taken to mean this was the last open child.
        if (MdiParent.MdiChildren.Length <= 1) {
            MainForm.App.UserInterfaceDown();
        }
    }

    /// <summary>
    /// Returns a new list of the MDI children of mdiparent that are project windows whose KosimDoc
    /// compares equal to doc with ==, and an empty list when none match. The assert checks for an
    /// MDI container only in debug builds.
    /// </summary>
    public static IList FindWindows(Form mdiparent, KosimDoc doc) {
        ArrayList subwindows = [];
        System.Diagnostics.Debug.Assert(mdiparent.IsMdiContainer);

        foreach (Form subwindow in mdiparent.MdiChildren) {
            if (subwindow is KosimProjectViewWindow win) {
                if (win.KosimDoc == doc) {
                    _ = subwindows.Add(win);
                }
            }
        }
        return subwindows;
    }


}
