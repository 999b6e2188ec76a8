namespace Evdania.Kosim.Data.Inventory
{
}
