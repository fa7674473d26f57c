// An example caller of AxKERNELLib: it attaches handlers to an AxmapControl, then does the
// component's part, which can't run here, by calling the control's event sink as the component
// would through its connection point, and prints what each handler saw and what came back.
using System;
using AxKERNELLib;
using KERNELLib;

class Layer : ILayer
{
    public string Name;

    public override string ToString()
    {
        return this.Name;
    }
}

static class Program
{
    static void Main()
    {
        AxmapControl control = new AxmapControl();
        control.OnBeginPaint += (s, e) => Console.WriteLine("handler: begin paint, printing " + e.fPrinting);
        // Stops painting at the labels layer.
        control.OnNextLayerPaint += (s, e) =>
        {
            e.fContinue = e.layer.ToString() != "labels";
            Console.WriteLine("handler: layer " + e.layer + ", priority " + e.lPriority + ", continue " + e.fContinue);
        };
        control.OnContinuePaint += (s, e) => Console.WriteLine("handler: continue paint " + e.fContinue);
        control.OnEndPaint += (s, e) => Console.WriteLine("handler: end paint, aborted " + e.fAborted);
        control.OnLayerInserted += (s, e) => Console.WriteLine("handler: layer inserted " + e.layer);
        // Picks the command that the popup menu starts with.
        control.OnPopupMenuCreated += (s, e) =>
        {
            e.lActCommand = 3;
            Console.WriteLine("handler: popup menu " + e.lMenu + " created, picks command " + e.lActCommand);
        };
        control.OnPopupMenuCommand += (s, e) => Console.WriteLine("handler: popup menu " + e.lMenu + " command " + e.lCommand);
        // Stops a mouse action while Ctrl is held.
        control.OnMouseAction += (s, e) =>
        {
            e.fContinue = !e.fCtrlKeyPressed;
            Console.WriteLine("handler: mouse action " + e.action + ", button " + e.button + " at " + e.x + "," + e.y + ", ctrl " + e.fCtrlKeyPressed + ", continue " + e.fContinue);
        };

        AxmapControlEventMulticaster sink = new AxmapControlEventMulticaster(control);
        mapControl map = new mapControlClass();
        sink.OnBeginPaint(map, 0, 0, false);
        bool fContinue = true;
        string[] names = { "roads", "rivers", "labels", "grid" };
        for (int i = 0; i < names.Length && fContinue; i++)
        {
            sink.OnNextLayerPaint(map, new Layer { Name = names[i] }, i, 0, 0, false, ref fContinue);
            Console.WriteLine("component: next layer paint returned continue " + fContinue);
        }
        sink.OnContinuePaint(map, 0, 0, false, ref fContinue);
        Console.WriteLine("component: continue paint returned " + fContinue);
        sink.OnEndPaint(map, 0, 0, false, !fContinue);

        sink.OnLayerInserted(map, new Layer { Name = "parcels" });

        int lActCommand = 1;
        sink.OnPopupMenuCreated(map, 7, ref lActCommand);
        Console.WriteLine("component: popup menu created returned command " + lActCommand);
        sink.OnPopupMenuCommand(map, 7, lActCommand);

        fContinue = true;
        sink.OnMouseAction(map, (EMouseAction)1, (EPressedButton)1, false, true, false, false, 120, 80, ref fContinue);
        Console.WriteLine("component: mouse action returned continue " + fContinue);
    }
}
