/*
 * Shows the TransportLinkInfo of the primary selected TransportLink of a GoView in a PropertyGrid
 * and keeps it current. Setting View subscribes to that view's document Changed event and
 * selection events, and removes the handlers from any earlier view. Selection events and document
 * hints decide when the grid gets a new object or is only refreshed. Grid edits made while the
 * form is active fall inside one view transaction, started on activation and finished on
 * deactivation or close. Closing also calls SetData on the shown info and detaches from the view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Kosim.View.Node;
using Northwoods.Go;

namespace Evdania.Kosim.View;

/// <summary>
/// Summary description for TransportLinkForm.
/// </summary>
public class TransportLinkForm : Form, IButtonControl {
    /// <summary>
    /// Codes compared against the Hint and SubHint of GoChangedEventArgs in DocumentChanged; any
    /// other value is ignored.
    /// </summary>
    private const int HintModified = 901;
    private const int HintModifiedSelection = 201;
    private const int HintInsertedObject = 902;
    private const int HintRemovedObject = 903;
    private const int SubHintModifiedPoints = 1301;
    private const int SubHintModifiedText = 1001;
    private const int SubHintModifiedRouting = 1313;

    private PropertyGrid myGrid;
    private Container components;

    /// <summary>
    /// Create and initialize an instance of this class.
    /// </summary>
    public TransportLinkForm() {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        // With the form as its own CancelButton, pressing Escape calls PerformClick below, which
        // focuses the view instead of closing the form.
        CancelButton = this;

        // The handlers are created once and kept in fields, so the View setter adds and removes
        // the same delegates.
        myDocChangedHandler = new GoChangedEventHandler(DocumentChanged);
        myGotSelectionHandler = new GoSelectionEventHandler(this.LinkGotSelection);
        myLostSelectionHandler = new GoSelectionEventHandler(this.LinkLostSelection);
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(TransportLinkForm));
        myGrid = new System.Windows.Forms.PropertyGrid();
        SuspendLayout();
        // 
        // myGrid
        // 
        resources.ApplyResources(myGrid, "myGrid");
        myGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
        myGrid.Name = "myGrid";
        resources.ApplyResources(this, "$this");
        Controls.Add(myGrid);
        Name = "TransportLinkForm";
        ShowInTaskbar = false;
        ResumeLayout(false);

    }
    #endregion

    public PropertyGrid Grid => myGrid;

    /// <summary>
    /// Get or set the View that this Graph Browser is browsing.
    /// </summary>
    public GoView View {
        get => myView;
        set {
            GoView oldview = myView;
            // Assigning the current view again does nothing, so handlers are never subscribed
            // twice.
            if (oldview != value) {
                if (oldview != null) {
                    oldview.Document.Changed -= myDocChangedHandler;
                    oldview.ObjectGotSelection -= myGotSelectionHandler;
                    oldview.ObjectLostSelection -= myLostSelectionHandler;
                }

                myView = value;

                // A null view clears the grid and leaves no handlers subscribed.
                if (myView == null) {
                    LinkInfo = null;
                    return;
                }

                myView.Document.Changed += myDocChangedHandler;
                myView.ObjectGotSelection += myGotSelectionHandler;
                myView.ObjectLostSelection += myLostSelectionHandler;

                SetLinkInfo();
            }
        }
    }

    protected void SetLinkInfo() {
        // Only the primary selection counts. An empty selection or a non-TransportLink clears the grid.
        // myView must not be null here.
        GoObject obj = (myView.Selection ?? null)?.Primary;
        if (obj is TransportLink link) {
            LinkInfo = new TransportLinkInfo(link);
            return;
        }
        LinkInfo = null;
    }

    protected void DocumentChanged(System.Object sender,
      GoChangedEventArgs evt) {
        int hint = evt.Hint;
        switch (hint) {
            case HintModified:
                // For this subhint the grid object is rebuilt from the current primary selection
                // and then redrawn.
                if (evt.SubHint == SubHintModifiedPoints) {
                    SetLinkInfo();
                    RedisplayInfo();
                    return;
                }
                // For this subhint the grid is refreshed only when the changed link's UserObject
                // is the object the grid already shows.
                if (evt.SubHint == SubHintModifiedText) {
                    if (evt.GoObject is IGoLink changed
                        && changed.UserObject != null
                        && Grid.SelectedObject == changed.UserObject) {
                        RedisplayInfo();
                    }

                    return;
                }

                if (evt.SubHint == SubHintModifiedRouting) {
                    _ = evt.GoObject;
                    return;
                }
                return;
            // A selection hint is the only case that breaks out to the refresh at the end;
            // inserts, removals and any other hint return without touching the grid.
            case HintModifiedSelection:
                break;
            case HintInsertedObject:
            case HintRemovedObject:
            default:
                return;
        }
        RedisplayInfo();
    }

    protected void RedisplayInfo() {
        // Reassigning the same object makes the grid load its properties again, and Invalidate
        // repaints it.
        Grid.SelectedObject = Grid.SelectedObject;
        Grid.Invalidate();
    }

    protected void LinkGotSelection(System.Object sender,
                                    GoSelectionEventArgs evt) {
        // Events for anything other than the primary selection are ignored. A link whose
        // UserObject is some other type leaves the grid unchanged, while a non-link or a link with
        // no UserObject clears it.
        if (evt.GoObject == View.Selection.Primary) {
            if (evt.GoObject is IGoLink selected
                && selected.UserObject != null) {
                if (selected.UserObject is TransportLinkInfo info) {
                    LinkInfo = info;
                }

            }
            else {
                LinkInfo = null;
            }
        }
    }

    protected void LinkLostSelection(System.Object sender,
                                     GoSelectionEventArgs evt) {
        if (evt.GoObject == View.Selection.Primary) {
            LinkInfo = null;
        }
    }

    protected void EnableControls(bool enable) {
    }

    protected void UpdateDialog() {
        _ = Link;
    }

    protected void UpdateObject() {
        _ = Link;
    }

    /// <summary>
    /// Get or set the link being browsed by this form.
    /// </summary>
    public TransportLink Link {
        get => myLink;
        set {
            // A null link is ignored, so the previous link and grid object stay in place.
            if (value == null) {
                return;
            }

            myLink = value;
            LinkInfo = new TransportLinkInfo(myLink);
            UpdateDialog();
        }
    }

    private void okButton_Click(object sender, System.EventArgs e) {
        UpdateObject();
    }

    public TransportLinkInfo LinkInfo {
        // Reads back whatever the grid shows and gives null when that is not a TransportLinkInfo.
        get => Grid.SelectedObject as TransportLinkInfo;
        set {
            //Do not respond to events caused by us (such as myGrid.Changed).
            if (mySettingLinkInfo) {
                return;
            }

            mySettingLinkInfo = true;
            if (value != null) {
                Grid.SelectedObject = value;
            }
            else {
                Grid.SelectedObject = null;
            }

            mySettingLinkInfo = false;
        }
    }

    protected override void OnActivated(EventArgs evt) {
        // Starting here pairs with FinishTransaction in OnDeactivate and OnClosed, so grid edits
        // made while this form is active are grouped under one name.
        View?.StartTransaction();
        base.OnActivated(evt);
    }

    protected override void OnDeactivate(EventArgs evt) {
        base.OnDeactivate(evt);

        View?.FinishTransaction("Link Property Grid Changes");
    }

    protected override void OnClosed(EventArgs evt) {
        base.OnClosed(evt);

        View?.FinishTransaction("Link Property Grid Changes");

        // SetData runs before View is cleared, because clearing View sets LinkInfo to null and the
        // shown info could no longer be reached.
        LinkInfo?.SetData();

        View = null;
    }

    private GoView myView;
    private GoChangedEventHandler myDocChangedHandler;
    private GoSelectionEventHandler myGotSelectionHandler;
    private GoSelectionEventHandler myLostSelectionHandler;
    private bool mySettingLinkInfo;
    private TransportLink myLink;

    #region IButtonControl Members

    /// <summary>
    /// Required by IButtonControl; default-button status has no effect on this form.
    /// </summary>
    public void NotifyDefault(bool v) {
    }

    public void PerformClick() {
        View?.Focus();
    }

    /// <summary>
    /// The interface's DialogResult is routed to the form's own DialogResult property.
    /// </summary>
    System.Windows.Forms.DialogResult
    System.Windows.Forms.IButtonControl.DialogResult {
        get => DialogResult;
        set => DialogResult = value;
    }

    #endregion
}
