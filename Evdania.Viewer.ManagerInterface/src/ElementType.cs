/*
 * Names the model element kinds that the viewer's curve display and curve listing calls take.
 */
namespace Evdania.Viewer.ManagerInterface
{
    public enum ElementType
    {
        Pipe,
        Weir,
        Pump,
        Orifice,
	    Valve,
        QController,
        HController,
        Throttle,
        Manhole,
        Basin,
        Outlet,
        Soakaway,
        RuralArea
    }
}
