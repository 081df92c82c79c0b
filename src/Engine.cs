using System;

/// <summary>
/// A game engine: developed by the studio (SelfDevelopment) or bought, and sold on to others for
/// Price under its License model. A game without an engine holds one with an empty name.
/// </summary>
public class Engine : Product
{
    public string Desc { get; set; }
    public bool SelfDevelopment { get; set; }
    public EngineLicense License { get; set; }

    public Engine(string sName) : base(sName)
    {
        Desc = string.Empty;
        License = EngineLicense.None;
    }
}
