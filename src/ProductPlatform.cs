/// <summary>
/// Hardware a product can be made for, from PC and console to arcade.
/// </summary>
public enum ProductPlatform
{
    PC,
    Console,
    Handheld,
    Smartphone,
    Browser,
    Arcade
}
