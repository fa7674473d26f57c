// Stand-in for KERNELLib, the interop assembly of the map component's type library. The component
// is a registered COM control on Windows and can't be had here, so this holds only the types that
// AxKERNELLib uses, with no behaviour; on Windows the real interop assembly takes its place.
namespace KERNELLib {

/// <summary>The component's default interface; AxKERNELLib only passes it on.</summary>
public interface mapControl
{
}

/// <summary>The component's coclass: AxmapControl hands its GUID to AxHost as the CLSID.</summary>
public class mapControlClass : mapControl
{
}

public interface ILayer
{
}

public enum EMouseAction
{
}

public enum EPressedButton
{
}

/// <summary>The component's outgoing event interface, reached through its connection point.</summary>
public interface IMapControlEvents
{
    void OnBeginPaint(mapControl mapControl, int hDC, int hDCInfo, bool fPrinting);
    void OnContinuePaint(mapControl mapControl, int hDC, int hDCInfo, bool fPrinting, ref bool fContinue);
    void OnNextLayerPaint(mapControl mapControl, ILayer layer, int lPriority, int hDC, int hDCInfo, bool fPrinting, ref bool fContinue);
    void OnEndPaint(mapControl mapControl, int hDC, int hDCInfo, bool fPrinting, bool fAborted);
    void OnLayerInserted(mapControl mapControl, ILayer layer);
    void OnLayerRemoved(mapControl mapControl, ILayer layer);
    void OnLogicalRectChanged(mapControl mapControl, int left, int top, int right, int bottom);
    void OnNavigationChanged(mapControl mapControl);
    void OnPopupMenuCreated(mapControl mapControl, int lMenu, ref int lActCommand);
    void OnPopupMenuCommand(mapControl mapControl, int lMenu, int lCommand);
    void OnMouseAction(mapControl mapControl, EMouseAction action, EPressedButton button, bool fShiftKeyPressed, bool fCtrlKeyPressed, bool fAltKeyPressed, bool fBeforeInteractors, int x, int y, ref bool fContinue);
}
}
