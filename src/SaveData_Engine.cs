/*
 * Saves an engine: the shared product fields go through SaveData_Product, plus the description,
 * the self-development flag and the license. getEngine builds a new Engine from the saved name,
 * applies restore, then sets these three, so each call gives a separate object.
 */
using System;

[Serializable]
public class SaveData_Engine : SaveData_Product
{
    public string SAVE_Desc;
    public bool SAVE_SelfDevelopment;
    public EngineLicense SAVE_License;

    public SaveData_Engine(Engine kEngine) : base(kEngine)
    {
        SAVE_Desc = kEngine.Desc;
        SAVE_SelfDevelopment = kEngine.SelfDevelopment;
        SAVE_License = kEngine.License;
    }

    public Engine getEngine()
    {
        Engine kEngine = new Engine(SAVE_Name);
        restore(kEngine);
        kEngine.Desc = SAVE_Desc;
        kEngine.SelfDevelopment = SAVE_SelfDevelopment;
        kEngine.License = SAVE_License;
        return kEngine;
    }
}
