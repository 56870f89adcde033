/*
 * Abstract base for settings pages built on a third-party property grid. The constructor gives
 * every page the same look, hooks trackbar editors so they update while dragging, and sets up a
 * red-text tip provider for rejected input. Pages call Draw to empty the grid and restart row
 * numbering, then add their rows and report validity through CheckValidity. The change handler
 * snaps trackbar values to a multiple of the scale it is given. A warning image set through
 * SetWarningImage is static, so it is shared by every page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BTLocalizerGUI;
using Skybound.VisualTips;
using Skybound.VisualTips.Rendering;
using VisualHint.SmartPropertyGrid;
using calravia.BTUtils.validation;
using calravia.templates;
using PropertyGrid = VisualHint.SmartPropertyGrid.PropertyGrid;

namespace calravia.common.Grids.PropertyGrids
{
  /// <summary>Base of the settings pages: the house look, trackbar snapping, error tips and the page's validity status.</summary>
  public abstract class BTPropertyGrid : PropertyGrid
  {
    private const int DefaultTrackbarScale = 1;
    protected PropertyEnumerator RootEnum;
    protected int Id;
    /// <summary>
    /// Holds the trimmed display text of the row selected last, captured in OnPropertySelected.
    /// </summary>
    protected string PreviousValue;
    protected ImageList[] ImageListValues;
    protected string NodeName;
    protected NodeStatus CurrentNodeStatus;
    protected StatusTags PrpTag;
    private readonly VisualTipProvider vtp = new VisualTipProvider();
    private readonly VisualTip visualTip = new VisualTip();
    private readonly int _elementNumber;
    /// <summary>
    /// Starts at 1, which leaves values unrounded; OnPropertyChanged replaces it on every call.
    /// </summary>
    private int _trackbarScale = DefaultTrackbarScale;
    private static Image _warningImage;

    /// <summary>
    /// The cast makes the call pick the string constructor.
    /// </summary>
    public BTPropertyGrid() : this((string)null) { }

    /// <summary>The images are the page's icons, the root category's first.</summary>
    public BTPropertyGrid(ImageList imageList, string nodeName = null) : this(nodeName)
    {
      ImageList = imageList;
    }

    public BTPropertyGrid(string nodeName)
    {
      InPlaceCtrlVisible += BTPropertyGrid_InPlaceCtrlVisible;
      NodeName = nodeName;
      CurrentNodeStatus = new NodeStatus(nodeName);
      // The grid is sized to the primary screen's working area, and Dock then makes it fill its
      // parent.
      Height = Screen.PrimaryScreen.WorkingArea.Height;
      Width = Screen.PrimaryScreen.WorkingArea.Width;

      Dock = DockStyle.Fill;
      Padding = new Padding(0, 0, 0, 0);
      Margin = new Padding(0, 0, 0, 0);
      ToolTipMode = ToolTipModes.Both;
      ReadOnlyVisual = ReadOnlyVisuals.Gray;
      DefaultFeel = GetRegisteredFeel("list");
      DrawManager = new TiDrawManager();
      SelectedBackColor = Color.LightGray;
      CommentsVisibility = true;
      CommentsHeight = 107;
      PropertyVerticalMargin = 13;
      GridColor = Color.Gray;
      GridBackColor = Color.WhiteSmoke;
      LeftColumnWidth = 12;
      DrawManager.Grid.LabelColumnWidthRatio = 0.35;
      Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      Location = new Point(3, 3);
      ColumnsLock = true;
      CommentsLock = true;
      AutoScroll = false;
      ReadOnlyForeColor = Color.SteelBlue;
      TabKeyNavigationMode = TabKeyNavigationModes.ProperyGrid | TabKeyNavigationModes.EncloseInterface;
      // OnValueValidation shows its tip only while this mode is set.
      ValueNotValidBehaviorMode = ValueNotValidBehaviorModes.ShowInterfaceTip;
      // The tip renderer draws error tips in red on a solid background, shown while the mouse
      // stays inside.
      var renderer = new VisualTipOfficeRenderer();
      renderer.Preset = VisualTipOfficePreset.Smoke;
      renderer.BackgroundEffect = VisualTipOfficeBackgroundEffect.Solid;
      renderer.TextColor = Color.Red;
      vtp.Renderer = renderer;
      vtp.DisplayMode = VisualTipDisplayMode.WhileMouseInside;
      vtp.Opacity = 0.875;
    }

    public int TrackbarScale
    {
      get{return _trackbarScale;}
      set{_trackbarScale = value;}
    }

    // Methodes abstraites
    public abstract void SetData(object data);
    /// <summary>Empties the page; the pages then append their rows from Id 0.</summary>
    public virtual void Draw(string nodeLabel)
    {
      Clear();
      Id = 0;
    }

    /// <summary>
    /// Plain validity check that each page supplies; the overload below returns its result.
    /// </summary>
    public abstract bool CheckValidity();

    /// <summary>Checks the page as mode says and hands back its status (the pages override it).</summary>
    public virtual bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
    {
      // The status object handed back is the page's own CurrentNodeStatus, not a copy.
      nodeStatus = CurrentNodeStatus;
      return CheckValidity();
    }

    protected void OnPropertyChanged(PropertyChangedEventArgs e, object arg)
    {
      base.OnPropertyChanged(e);
      // arg must be a boxed int, or the cast throws.
      _trackbarScale=(int)arg;
      // Rounding applies only to trackbar rows, and only when the scale differs from 1.
      if (e.PropertyEnum.Property.Feel == GetRegisteredFeel("trackbar"))
        if (_trackbarScale != DefaultTrackbarScale)
          e.PropertyEnum.Property.Value.SetValue(RoundValue(e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim(), _trackbarScale));
    }

    protected int RoundValue(object valueNotRounded, int trackbarScale)
    {
      // Takes an int as it is and parses anything else as a string, so non-numeric text throws a
      // FormatException.
      int value= valueNotRounded is Int32? (int)valueNotRounded:int.Parse((string)valueNotRounded);
      int valueRounded;
      // For example, with scale 10, 37 leaves 7, which is more than 5, so it becomes 40; 35 leaves
      // 5, which is not more than 5, so it becomes 30; a scale of 0 throws DivideByZeroException.
      if ((value % trackbarScale) > (trackbarScale/2))
        valueRounded = value + (trackbarScale - (value % trackbarScale));
      else
        valueRounded = value - (value % trackbarScale);
      return valueRounded;
    }

    public static void SetWarningImage(Image img)
    {
      _warningImage = img;
    }

    protected override void OnPropertySelected(PropertySelectedEventArgs e)
    {
      base.OnPropertySelected(e);

      if (e.PropertyEnum.Property != null)
      {
        if (e.PropertyEnum.Property.Value != null)
        {
          // The current text is saved before editing starts.
          PreviousValue = e.PropertyEnum.Property.Value.DisplayString.Trim();
          if (!e.PropertyEnum.Property.Value.ReadOnly)
            SelectAndFocusProperty(e.PropertyEnum, true);
        }

        if (e.PropertyEnum.Property.Tag != null)
        {
          // A tag of "KO" turns the comment area red, and any other tag turns it black.
          if (e.PropertyEnum.Property.Tag.ToString() != "KO")
            CommentsForeColor = Color.Black;
          else
            CommentsForeColor = Color.Red;
        }
      }
    }

    private void BTPropertyGrid_InPlaceCtrlVisible(object sender, InPlaceCtrlVisibleEventArgs e)
    {
      //put back realtime change for non-text editor contol		
      if (e.InPlaceCtrl is PropInPlaceTrackbar)
        ((PropInPlaceTrackbar)e.InPlaceCtrl).RealtimeChange = true;
    }

    protected override void OnPropertyExpanded(PropertyExpandedEventArgs e)
    {
      base.OnPropertyExpanded(e);
      // Only the row with Id 0 gets the extra ExpandProperty call.
      if (e.PropertyEnum.Property.Id == 0)
        ExpandProperty(e.PropertyEnum, true);
    }

    protected void FillValuesIcons(Icon image, int imageListIndex, int repet)
    {
      // Adds the same icon repet times to the chosen list, which a page must allocate first; a
      // count of 0 or less adds nothing.
      for (int i = 0; i < repet; ++i)
        ImageListValues[imageListIndex].Images.Add(image);
    }

    protected override void OnValueValidation(ValueValidationEventArgs e)
    {
      // A tip is shown only for string, cast or converter failures, only in interface-tip mode,
      // and only when no tip is already on screen.
      if (((e.ValueValidationResult & ValueValidationResults.String) != 0 || (e.ValueValidationResult & ValueValidationResults.Cast) != 0 ||
          (e.ValueValidationResult & ValueValidationResults.Converter) != 0) && ValueNotValidBehaviorMode == ValueNotValidBehaviorModes.ShowInterfaceTip &&
          !vtp.IsTipDisplayed)
      {
        Control editor = InPlaceControl;
        if (editor != null)
        {
          // One VisualTip object is reused, so its image stays from earlier calls if no warning
          // image is set.
          visualTip.Text = e.Message;
          visualTip.FooterText = null;
          if (_warningImage != null)
            visualTip.Image = _warningImage;
          visualTip.Font = new Font(visualTip.Font, FontStyle.Regular);
          visualTip.Title = e.PropertyEnum.Property.DisplayName;
          vtp.SetVisualTip(e.PropertyEnum, visualTip);

          // The tip is placed at the editor's area in screen coordinates and anchored to the
          // editor.
          var location = editor.RectangleToScreen(
            InPlaceControl.ClientRectangle);
          vtp.ShowTip(visualTip, location, editor,
                      VisualTipDisplayOptions.AnchorToTarget | VisualTipDisplayOptions.AutoPosition |
                      VisualTipDisplayOptions.NotifyTargetOnDisplay);
        }
      }
    }

    /// <summary>
    /// Get total number of elements visualized
    /// </summary>
    public int GetTotalNumberOfElements()
    {
      return _elementNumber;
    }
  }
}
