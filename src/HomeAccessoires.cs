/// <summary>
/// Home items; the value is the type part of the furniture table's keys ("4-2").
/// </summary>
public enum HomeAccessoires
{
    None,
    Carpet,
    CeilingLamp,
    CoffeeTable,
    Couch,
    Cupboard,
    ElectricalSupplies,
    Picture,
    Plant,
    Sideboard,
    StandardLamp,
    TV,
    Car
}
