/*
 * Builds an AxmapControl and an AxmapControlEventMulticaster around it without any component, then
 * calls the sink's IMapControlEvents methods directly, as the component would. The tests check
 * that each event reaches the control's handler with the control as sender and the arguments as
 * passed. They also check that values a handler writes to fContinue or lActCommand come back to
 * the caller through the by-ref argument.
 */
using AxKERNELLib;
using KERNELLib;
using Xunit;

/// <summary>
/// Drives the control's event sink as the component does through its connection point, and checks
/// what the control's handlers see and what goes back to the component.
/// </summary>
public class EventTests
{
    /// <summary>
    /// An empty ILayer is enough because the tests only compare it by reference.
    /// </summary>
    private class Layer : ILayer
    {
    }

    private readonly AxmapControl control = new AxmapControl();
    /// <summary>
    /// Set in the constructor because a field initializer can't refer to the control field.
    /// </summary>
    private readonly AxmapControlEventMulticaster sink;
    private readonly mapControl map = new mapControlClass();
    private readonly ILayer layer = new Layer();
    /// <summary>
    /// Written by the handlers so a test can check that the sink passes the control, not the
    /// component, as sender.
    /// </summary>
    private object sender;

    public EventTests()
    {
        this.sink = new AxmapControlEventMulticaster(this.control);
    }

    [Fact]
    public void PaintReachesHandlersAndHandsBackFContinue()
    {
        // Before any handler is attached, the sink leaves fContinue as given: false stays false
        // and true stays true.
        bool fContinue = false;
        this.sink.OnContinuePaint(this.map, 1, 2, false, ref fContinue);
        Assert.False(fContinue);
        fContinue = true;
        this.sink.OnNextLayerPaint(this.map, this.layer, 3, 1, 2, false, ref fContinue);
        Assert.True(fContinue);

        IMapControlEvents_OnBeginPaintEvent begin = null;
        IMapControlEvents_OnNextLayerPaintEvent next = null;
        IMapControlEvents_OnEndPaintEvent end = null;
        this.control.OnBeginPaint += (s, e) => { this.sender = s; begin = e; };
        // This handler stops painting at priority 2: priority 1 keeps fContinue true, and priority
        // 2 turns it false.
        this.control.OnNextLayerPaint += (s, e) => { next = e; e.fContinue = e.lPriority != 2; };
        // Printing true yields fContinue false and printing false yields true, whatever value the
        // caller passed in.
        this.control.OnContinuePaint += (s, e) => e.fContinue = !e.fPrinting;
        this.control.OnEndPaint += (s, e) => end = e;

        this.sink.OnBeginPaint(this.map, 7, 8, true);
        Assert.Same(this.control, this.sender);
        Assert.Same(this.map, begin.mapControl);
        Assert.Equal((7, 8, true), (begin.hDC, begin.hDCInfo, begin.fPrinting));

        this.sink.OnNextLayerPaint(this.map, this.layer, 1, 7, 8, true, ref fContinue);
        Assert.True(fContinue);
        Assert.Same(this.layer, next.layer);
        Assert.Equal((1, 7, 8, true), (next.lPriority, next.hDC, next.hDCInfo, next.fPrinting));
        this.sink.OnNextLayerPaint(this.map, this.layer, 2, 7, 8, true, ref fContinue);
        Assert.False(fContinue);

        fContinue = true;
        this.sink.OnContinuePaint(this.map, 7, 8, true, ref fContinue);
        Assert.False(fContinue);
        fContinue = false;
        this.sink.OnContinuePaint(this.map, 7, 8, false, ref fContinue);
        Assert.True(fContinue);

        this.sink.OnEndPaint(this.map, 7, 8, true, true);
        Assert.Equal((7, 8, true, true), (end.hDC, end.hDCInfo, end.fPrinting, end.fAborted));
    }

    [Fact]
    public void LayerInsertedAndRemovedCarryTheLayer()
    {
        ILayer inserted = null, removed = null;
        this.control.OnLayerInserted += (s, e) => { this.sender = s; inserted = e.layer; };
        this.control.OnLayerRemoved += (s, e) => removed = e.layer;

        this.sink.OnLayerInserted(this.map, this.layer);
        Assert.Same(this.control, this.sender);
        Assert.Same(this.layer, inserted);
        // Inserting a layer must not raise the removed event.
        Assert.Null(removed);
        this.sink.OnLayerRemoved(this.map, this.layer);
        Assert.Same(this.layer, removed);
    }

    [Fact]
    public void LogicalRectAndNavigationChangedReachHandlers()
    {
        IMapControlEvents_OnLogicalRectChangedEvent rect = null;
        IMapControlEvents_OnNavigationChangedEvent navigation = null;
        this.control.OnLogicalRectChanged += (s, e) => { this.sender = s; rect = e; };
        this.control.OnNavigationChanged += (s, e) => navigation = e;

        this.sink.OnLogicalRectChanged(this.map, 10, 20, 30, 40);
        Assert.Same(this.control, this.sender);
        Assert.Equal((10, 20, 30, 40), (rect.left, rect.top, rect.right, rect.bottom));
        this.sink.OnNavigationChanged(this.map);
        Assert.Same(this.map, navigation.mapControl);
    }

    [Fact]
    public void PopupMenuCreatedHandsBackOnlyTheCommand()
    {
        // With no handler attached, the command 4 comes back unchanged.
        int lActCommand = 4;
        this.sink.OnPopupMenuCreated(this.map, 100, ref lActCommand);
        Assert.Equal(4, lActCommand);

        IMapControlEvents_OnPopupMenuCreatedEvent created = null;
        IMapControlEvents_OnPopupMenuCommandEvent command = null;
        // The handler sets the command to lMenu + 1, so 100 + 1 = 101, then clears lMenu; only the
        // command returns to the caller, while the cleared lMenu shows only on the event object.
        this.control.OnPopupMenuCreated += (s, e) => { this.sender = s; created = e; e.lActCommand = e.lMenu + 1; e.lMenu = 0; };
        this.control.OnPopupMenuCommand += (s, e) => command = e;

        this.sink.OnPopupMenuCreated(this.map, 100, ref lActCommand);
        Assert.Same(this.control, this.sender);
        Assert.Equal(101, lActCommand);
        Assert.Equal(0, created.lMenu);
        this.sink.OnPopupMenuCommand(this.map, 100, 101);
        Assert.Equal((100, 101), (command.lMenu, command.lCommand));
    }

    [Fact]
    public void MouseActionReachesHandlerAndHandsBackOnlyFContinue()
    {
        IMapControlEvents_OnMouseActionEvent seen = null;
        // Holding Ctrl stops the action: fContinue is set to the negation of fCtrlKeyPressed.
        this.control.OnMouseAction += (s, e) => { this.sender = s; seen = e; e.fContinue = !e.fCtrlKeyPressed; };

        bool fContinue = true;
        this.sink.OnMouseAction(this.map, (EMouseAction)2, (EPressedButton)1, false, true, false, true, 15, 25, ref fContinue);
        Assert.Same(this.control, this.sender);
        Assert.False(fContinue);
        Assert.Equal(((EMouseAction)2, (EPressedButton)1, 15, 25), (seen.action, seen.button, seen.x, seen.y));
        Assert.Equal((false, true, false, true), (seen.fShiftKeyPressed, seen.fCtrlKeyPressed, seen.fAltKeyPressed, seen.fBeforeInteractors));

        // Starting from false with Ctrl up shows that the handler's value, not the caller's, is
        // handed back, and that all four flags, now flipped, still reach the event in their own
        // positions.
        fContinue = false;
        this.sink.OnMouseAction(this.map, (EMouseAction)2, (EPressedButton)1, true, false, true, false, 15, 25, ref fContinue);
        Assert.True(fContinue);
        Assert.Equal((true, false, true, false), (seen.fShiftKeyPressed, seen.fCtrlKeyPressed, seen.fAltKeyPressed, seen.fBeforeInteractors));
    }
}
