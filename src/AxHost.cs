/*
 * Turns the map control's event callbacks into events that carry mutable argument objects.
 * AxmapControlEventMulticaster implements IMapControlEvents, and each of its callbacks wraps its
 * parameters in the matching IMapControlEvents_*Event object. It then passes that object, with the
 * owning AxmapControl as sender, to the owner's RaiseOnOn* method. Four callbacks take a ref
 * parameter: OnContinuePaint, OnNextLayerPaint, OnPopupMenuCreated and OnMouseAction. For these,
 * the argument field is copied back into the ref parameter after the raise call returns, so a
 * handler answers the caller by assigning that field. The delegates at the end define one handler
 * signature per argument type.
 */
namespace AxKERNELLib {
using System.Windows.Forms;
using System.Runtime.InteropServices;
using KERNELLib;

/// <summary>
/// Argument object for the begin-paint callback. Its fields are public and are set from the
/// constructor without validation, and the other argument classes below follow the same pattern.
/// </summary>
public class IMapControlEvents_OnBeginPaintEvent
{
    public mapControl mapControl;
    public int hDC;
    public int hDCInfo;
    public bool fPrinting;

    public IMapControlEvents_OnBeginPaintEvent(mapControl mapControl, int hDC, int hDCInfo, bool fPrinting)
    {
        this.mapControl = mapControl;
        this.hDC = hDC;
        this.hDCInfo = hDCInfo;
        this.fPrinting = fPrinting;
    }
}

/// <summary>
/// fContinue is the one field of this class that is read back. Whatever value it holds when the
/// raise call returns is written to the caller's ref parameter in OnContinuePaint.
/// </summary>
public class IMapControlEvents_OnContinuePaintEvent
{
    public mapControl mapControl;
    public int hDC;
    public int hDCInfo;
    public bool fPrinting;
    public bool fContinue;

    public IMapControlEvents_OnContinuePaintEvent(mapControl mapControl, int hDC, int hDCInfo, bool fPrinting, bool fContinue)
    {
        this.mapControl = mapControl;
        this.hDC = hDC;
        this.hDCInfo = hDCInfo;
        this.fPrinting = fPrinting;
        this.fContinue = fContinue;
    }
}

/// <summary>
/// Like the continue-paint arguments, but it also carries the layer being painted and lPriority.
/// Only fContinue is copied back to the caller.
/// </summary>
public class IMapControlEvents_OnNextLayerPaintEvent
{
    public mapControl mapControl;
    public ILayer layer;
    public int lPriority;
    public int hDC;
    public int hDCInfo;
    public bool fPrinting;
    public bool fContinue;

    public IMapControlEvents_OnNextLayerPaintEvent(mapControl mapControl, ILayer layer, int lPriority, int hDC, int hDCInfo, bool fPrinting, bool fContinue)
    {
        this.mapControl = mapControl;
        this.layer = layer;
        this.lPriority = lPriority;
        this.hDC = hDC;
        this.hDCInfo = hDCInfo;
        this.fPrinting = fPrinting;
        this.fContinue = fContinue;
    }
}

/// <summary>
/// fAborted only reports a value to handlers. OnEndPaint reads nothing back, so changes to these
/// fields do not reach the caller.
/// </summary>
public class IMapControlEvents_OnEndPaintEvent
{
    public mapControl mapControl;
    public int hDC;
    public int hDCInfo;
    public bool fPrinting;
    public bool fAborted;

    public IMapControlEvents_OnEndPaintEvent(mapControl mapControl, int hDC, int hDCInfo, bool fPrinting, bool fAborted)
    {
        this.mapControl = mapControl;
        this.hDC = hDC;
        this.hDCInfo = hDCInfo;
        this.fPrinting = fPrinting;
        this.fAborted = fAborted;
    }
}

public class IMapControlEvents_OnLayerInsertedEvent
{
    public mapControl mapControl;
    public ILayer layer;

    public IMapControlEvents_OnLayerInsertedEvent(mapControl mapControl, ILayer layer)
    {
        this.mapControl = mapControl;
        this.layer = layer;
    }
}

public class IMapControlEvents_OnLayerRemovedEvent
{
    public mapControl mapControl;
    public ILayer layer;

    public IMapControlEvents_OnLayerRemovedEvent(mapControl mapControl, ILayer layer)
    {
        this.mapControl = mapControl;
        this.layer = layer;
    }
}

/// <summary>
/// The four coordinates are stored exactly as received. Nothing here checks that left is not
/// greater than right or that top is not greater than bottom.
/// </summary>
public class IMapControlEvents_OnLogicalRectChangedEvent
{
    public mapControl mapControl;
    public int left;
    public int top;
    public int right;
    public int bottom;

    public IMapControlEvents_OnLogicalRectChangedEvent(mapControl mapControl, int left, int top, int right, int bottom)
    {
        this.mapControl = mapControl;
        this.left = left;
        this.top = top;
        this.right = right;
        this.bottom = bottom;
    }
}

public class IMapControlEvents_OnNavigationChangedEvent
{
    public mapControl mapControl;

    public IMapControlEvents_OnNavigationChangedEvent(mapControl mapControl)
    {
        this.mapControl = mapControl;
    }
}

/// <summary>
/// lActCommand is read back by OnPopupMenuCreated after the raise call, while a change to lMenu is
/// ignored.
/// </summary>
public class IMapControlEvents_OnPopupMenuCreatedEvent
{
    public mapControl mapControl;
    public int lMenu;
    public int lActCommand;

    public IMapControlEvents_OnPopupMenuCreatedEvent(mapControl mapControl, int lMenu, int lActCommand)
    {
        this.mapControl = mapControl;
        this.lMenu = lMenu;
        this.lActCommand = lActCommand;
    }
}

/// <summary>
/// No field of this class is read back, so the command event only informs handlers.
/// </summary>
public class IMapControlEvents_OnPopupMenuCommandEvent
{
    public mapControl mapControl;
    public int lMenu;
    public int lCommand;

    public IMapControlEvents_OnPopupMenuCommandEvent(mapControl mapControl, int lMenu, int lCommand)
    {
        this.mapControl = mapControl;
        this.lMenu = lMenu;
        this.lCommand = lCommand;
    }
}

/// <summary>
/// Carries ten values from the mouse callback, but only fContinue returns to the caller.
/// </summary>
public class IMapControlEvents_OnMouseActionEvent
{
    public mapControl mapControl;
    public EMouseAction action;
    public EPressedButton button;
    public bool fShiftKeyPressed;
    public bool fCtrlKeyPressed;
    public bool fAltKeyPressed;
    public bool fBeforeInteractors;
    public int x;
    public int y;
    public bool fContinue;

    public IMapControlEvents_OnMouseActionEvent(mapControl mapControl, EMouseAction action, EPressedButton button, bool fShiftKeyPressed, bool fCtrlKeyPressed, bool fAltKeyPressed, bool fBeforeInteractors, int x, int y, bool fContinue)
    {
        this.mapControl = mapControl;
        this.action = action;
        this.button = button;
        this.fShiftKeyPressed = fShiftKeyPressed;
        this.fCtrlKeyPressed = fCtrlKeyPressed;
        this.fAltKeyPressed = fAltKeyPressed;
        this.fBeforeInteractors = fBeforeInteractors;
        this.x = x;
        this.y = y;
        this.fContinue = fContinue;
    }
}

/// <summary>
/// ClassInterfaceType.None stops a class interface from being generated, so COM reaches this object
/// only through the interfaces it implements, here IMapControlEvents.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
public class AxmapControlEventMulticaster : IMapControlEvents
{
    /// <summary>
    /// Owner whose RaiseOnOn* methods receive every event, also passed as the sender. The
    /// constructor does not check it for null, so a null parent fails with a NullReferenceException
    /// at the first callback.
    /// </summary>
    private AxmapControl parent;

    public AxmapControlEventMulticaster(AxmapControl parent)
    {
        this.parent = parent;
    }

    public virtual void OnBeginPaint(mapControl mapControl, int hDC, int hDCInfo, bool fPrinting)
    {
        IMapControlEvents_OnBeginPaintEvent e = new IMapControlEvents_OnBeginPaintEvent(mapControl, hDC, hDCInfo, fPrinting);
        this.parent.RaiseOnOnBeginPaint(this.parent, e);
    }

    public virtual void OnContinuePaint(mapControl mapControl, int hDC, int hDCInfo, bool fPrinting, ref bool fContinue)
    {
        IMapControlEvents_OnContinuePaintEvent e = new IMapControlEvents_OnContinuePaintEvent(mapControl, hDC, hDCInfo, fPrinting, fContinue);
        this.parent.RaiseOnOnContinuePaint(this.parent, e);
        fContinue = e.fContinue;
    }

    /// <summary>
    /// Same copy-back pattern as OnContinuePaint. Layer and lPriority go to handlers, but only
    /// fContinue returns.
    /// </summary>
    public virtual void OnNextLayerPaint(mapControl mapControl, ILayer layer, int lPriority, int hDC, int hDCInfo, bool fPrinting, ref bool fContinue)
    {
        IMapControlEvents_OnNextLayerPaintEvent e = new IMapControlEvents_OnNextLayerPaintEvent(mapControl, layer, lPriority, hDC, hDCInfo, fPrinting, fContinue);
        this.parent.RaiseOnOnNextLayerPaint(this.parent, e);
        fContinue = e.fContinue;
    }

    /// <summary>
    /// fAborted is passed one way and nothing is written back.
    /// </summary>
    public virtual void OnEndPaint(mapControl mapControl, int hDC, int hDCInfo, bool fPrinting, bool fAborted)
    {
        IMapControlEvents_OnEndPaintEvent e = new IMapControlEvents_OnEndPaintEvent(mapControl, hDC, hDCInfo, fPrinting, fAborted);
        this.parent.RaiseOnOnEndPaint(this.parent, e);
    }

    /// <summary>
    /// Notify-only: handlers receive the inserted layer, and the callback returns nothing.
    /// </summary>
    public virtual void OnLayerInserted(mapControl mapControl, ILayer layer)
    {
        IMapControlEvents_OnLayerInsertedEvent e = new IMapControlEvents_OnLayerInsertedEvent(mapControl, layer);
        this.parent.RaiseOnOnLayerInserted(this.parent, e);
    }

    public virtual void OnLayerRemoved(mapControl mapControl, ILayer layer)
    {
        IMapControlEvents_OnLayerRemovedEvent e = new IMapControlEvents_OnLayerRemovedEvent(mapControl, layer);
        this.parent.RaiseOnOnLayerRemoved(this.parent, e);
    }

    /// <summary>
    /// The four values are forwarded in the same order as the parameters. Reordering the
    /// constructor arguments would silently swap coordinates, because all four are int.
    /// </summary>
    public virtual void OnLogicalRectChanged(mapControl mapControl, int left, int top, int right, int bottom)
    {
        IMapControlEvents_OnLogicalRectChangedEvent e = new IMapControlEvents_OnLogicalRectChangedEvent(mapControl, left, top, right, bottom);
        this.parent.RaiseOnOnLogicalRectChanged(this.parent, e);
    }

    /// <summary>
    /// Carries only the control reference, so handlers must query the control for any further
    /// state.
    /// </summary>
    public virtual void OnNavigationChanged(mapControl mapControl)
    {
        IMapControlEvents_OnNavigationChangedEvent e = new IMapControlEvents_OnNavigationChangedEvent(mapControl);
        this.parent.RaiseOnOnNavigationChanged(this.parent, e);
    }

    public virtual void OnPopupMenuCreated(mapControl mapControl, int lMenu, ref int lActCommand)
    {
        IMapControlEvents_OnPopupMenuCreatedEvent e = new IMapControlEvents_OnPopupMenuCreatedEvent(mapControl, lMenu, lActCommand);
        this.parent.RaiseOnOnPopupMenuCreated(this.parent, e);
        lActCommand = e.lActCommand;
    }

    /// <summary>
    /// Unlike OnPopupMenuCreated, this callback has no ref parameter, so handlers cannot alter the
    /// command.
    /// </summary>
    public virtual void OnPopupMenuCommand(mapControl mapControl, int lMenu, int lCommand)
    {
        IMapControlEvents_OnPopupMenuCommandEvent e = new IMapControlEvents_OnPopupMenuCommandEvent(mapControl, lMenu, lCommand);
        this.parent.RaiseOnOnPopupMenuCommand(this.parent, e);
    }

    /// <summary>
    /// fContinue is copied into e before raising and back out afterwards. Its value at return is
    /// whatever the last assignment to e.fContinue left, so handlers that run later override
    /// earlier ones.
    /// </summary>
    public virtual void OnMouseAction(mapControl mapControl, EMouseAction action, EPressedButton button, bool fShiftKeyPressed, bool fCtrlKeyPressed, bool fAltKeyPressed, bool fBeforeInteractors, int x, int y, ref bool fContinue)
    {
        IMapControlEvents_OnMouseActionEvent e = new IMapControlEvents_OnMouseActionEvent(mapControl, action, button, fShiftKeyPressed, fCtrlKeyPressed, fAltKeyPressed, fBeforeInteractors, x, y, fContinue);
        this.parent.RaiseOnOnMouseAction(this.parent, e);
        fContinue = e.fContinue;
    }
}

/// <summary>
/// Handler signature for begin-paint. The multicaster passes its parent, not itself, as the sender
/// argument to the raise call.
/// </summary>
public delegate void IMapControlEvents_OnBeginPaintEventHandler(object sender, IMapControlEvents_OnBeginPaintEvent e);

/// <summary>
/// Handlers of this type answer the caller by setting e.fContinue.
/// </summary>
public delegate void IMapControlEvents_OnContinuePaintEventHandler(object sender, IMapControlEvents_OnContinuePaintEvent e);

public delegate void IMapControlEvents_OnEndPaintEventHandler(object sender, IMapControlEvents_OnEndPaintEvent e);

public delegate void IMapControlEvents_OnLayerInsertedEventHandler(object sender, IMapControlEvents_OnLayerInsertedEvent e);

public delegate void IMapControlEvents_OnLayerRemovedEventHandler(object sender, IMapControlEvents_OnLayerRemovedEvent e);

public delegate void IMapControlEvents_OnLogicalRectChangedEventHandler(object sender, IMapControlEvents_OnLogicalRectChangedEvent e);

/// <summary>
/// Handlers of this type can stop further processing by setting e.fContinue to false, which is
/// copied back to the caller.
/// </summary>
public delegate void IMapControlEvents_OnMouseActionEventHandler(object sender, IMapControlEvents_OnMouseActionEvent e);

public delegate void IMapControlEvents_OnNavigationChangedEventHandler(object sender, IMapControlEvents_OnNavigationChangedEvent e);

public delegate void IMapControlEvents_OnNextLayerPaintEventHandler(object sender, IMapControlEvents_OnNextLayerPaintEvent e);

public delegate void IMapControlEvents_OnPopupMenuCommandEventHandler(object sender, IMapControlEvents_OnPopupMenuCommandEvent e);

/// <summary>
/// Handlers of this type may assign e.lActCommand, and OnPopupMenuCreated returns that value to its
/// caller.
/// </summary>
public delegate void IMapControlEvents_OnPopupMenuCreatedEventHandler(object sender, IMapControlEvents_OnPopupMenuCreatedEvent e);
}
