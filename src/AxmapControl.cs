/*
 * Hosts the map component as a Windows Forms control and turns the component's IMapControlEvents
 * callbacks into .NET events. AxHost creates the component from the coclass GUID, and
 * AttachInterfaces keeps its interface. CreateSink then registers an AxmapControlEventMulticaster
 * at the component's connection point, and that sink calls the internal RaiseOn methods, which
 * hand one event object to every attached handler. DetachSink undoes the registration.
 */
namespace AxKERNELLib {
using System.Windows.Forms;
using KERNELLib;

/// <summary>
/// The Windows Forms wrapper of the map component. AxHost creates the component from its CLSID;
/// the component then calls AxmapControlEventMulticaster through its IMapControlEvents connection
/// point, and the sink raises the matching event here.
/// </summary>
public class AxmapControl : AxHost
{
    /// <summary>
    /// The component's interface, set by AttachInterfaces; CreateSink reads it, so it must be set
    /// before the sink is created.
    /// </summary>
    private mapControl ocx;
    /// <summary>
    /// Kept so DetachSink can disconnect the sink; it is null before CreateSink and after
    /// DetachSink.
    /// </summary>
    private AxHost.ConnectionPointCookie cookie;

    /// <summary>
    /// AxHost takes the CLSID as a string, so the coclass GUID is formatted with ToString.
    /// </summary>
    public AxmapControl() : base(typeof(mapControlClass).GUID.ToString())
    {
    }

    public event IMapControlEvents_OnBeginPaintEventHandler OnBeginPaint;
    public event IMapControlEvents_OnContinuePaintEventHandler OnContinuePaint;
    public event IMapControlEvents_OnNextLayerPaintEventHandler OnNextLayerPaint;
    public event IMapControlEvents_OnEndPaintEventHandler OnEndPaint;
    public event IMapControlEvents_OnLayerInsertedEventHandler OnLayerInserted;
    public event IMapControlEvents_OnLayerRemovedEventHandler OnLayerRemoved;
    public event IMapControlEvents_OnLogicalRectChangedEventHandler OnLogicalRectChanged;
    public event IMapControlEvents_OnNavigationChangedEventHandler OnNavigationChanged;
    public event IMapControlEvents_OnPopupMenuCreatedEventHandler OnPopupMenuCreated;
    public event IMapControlEvents_OnPopupMenuCommandEventHandler OnPopupMenuCommand;
    public event IMapControlEvents_OnMouseActionEventHandler OnMouseAction;

    protected override void AttachInterfaces()
    {
        this.ocx = (mapControl)this.GetOcx();
    }

    protected override void CreateSink()
    {
        // Ties a new multicaster wrapping this control to the component's IMapControlEvents
        // connection point, so the component's callbacks end up in the RaiseOn methods below.
        this.cookie = new AxHost.ConnectionPointCookie(this.ocx, new AxmapControlEventMulticaster(this), typeof(IMapControlEvents));
    }

    protected override void DetachSink()
    {
        // The null check and the reset make a second DetachSink, or one without a prior
        // CreateSink, do nothing.
        if (this.cookie != null)
        {
            this.cookie.Disconnect();
            this.cookie = null;
        }
    }

    /// <summary>
    /// With no handlers each RaiseOn method does nothing; with several, each handler runs in turn
    /// on the same event object, so a later handler sees and can overwrite what an earlier one set,
    /// such as fContinue.
    /// </summary>
    internal void RaiseOnOnBeginPaint(object sender, IMapControlEvents_OnBeginPaintEvent e)
    {
        this.OnBeginPaint?.Invoke(sender, e);
    }

    internal void RaiseOnOnContinuePaint(object sender, IMapControlEvents_OnContinuePaintEvent e)
    {
        this.OnContinuePaint?.Invoke(sender, e);
    }

    internal void RaiseOnOnNextLayerPaint(object sender, IMapControlEvents_OnNextLayerPaintEvent e)
    {
        this.OnNextLayerPaint?.Invoke(sender, e);
    }

    internal void RaiseOnOnEndPaint(object sender, IMapControlEvents_OnEndPaintEvent e)
    {
        this.OnEndPaint?.Invoke(sender, e);
    }

    internal void RaiseOnOnLayerInserted(object sender, IMapControlEvents_OnLayerInsertedEvent e)
    {
        this.OnLayerInserted?.Invoke(sender, e);
    }

    internal void RaiseOnOnLayerRemoved(object sender, IMapControlEvents_OnLayerRemovedEvent e)
    {
        this.OnLayerRemoved?.Invoke(sender, e);
    }

    internal void RaiseOnOnLogicalRectChanged(object sender, IMapControlEvents_OnLogicalRectChangedEvent e)
    {
        this.OnLogicalRectChanged?.Invoke(sender, e);
    }

    internal void RaiseOnOnNavigationChanged(object sender, IMapControlEvents_OnNavigationChangedEvent e)
    {
        this.OnNavigationChanged?.Invoke(sender, e);
    }

    internal void RaiseOnOnPopupMenuCreated(object sender, IMapControlEvents_OnPopupMenuCreatedEvent e)
    {
        this.OnPopupMenuCreated?.Invoke(sender, e);
    }

    internal void RaiseOnOnPopupMenuCommand(object sender, IMapControlEvents_OnPopupMenuCommandEvent e)
    {
        this.OnPopupMenuCommand?.Invoke(sender, e);
    }

    internal void RaiseOnOnMouseAction(object sender, IMapControlEvents_OnMouseActionEvent e)
    {
        this.OnMouseAction?.Invoke(sender, e);
    }
}
}
