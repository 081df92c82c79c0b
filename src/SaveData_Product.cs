/*
 * Base of the game and engine save forms: the constructor reads a Product's state, dates, price,
 * staff, staffing limits and technologies. Subclasses call restore on a freshly built product to
 * write these back. The name is not restored here, since subclasses pass SAVE_Name to the
 * product's constructor.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// What the save forms of a game and of an engine share: the product's name, state, dates, staff
/// and technologies. Staff are the same objects as in the studio's staff lists, so one save keeps
/// them as one.
/// </summary>
[Serializable]
public class SaveData_Product
{
    public string SAVE_Name;
    public State SAVE_State;
    public bool SAVE_InBetaPhase;
    public DateTime SAVE_StartProductionDate;
    public DateTime SAVE_PauseProductionDate;
    public int SAVE_Price;
    /// <summary>
    /// These are the product's own list objects, not copies, and restore hands them back the same
    /// way, so the product and its save form share the lists.
    /// </summary>
    public List<Programmer> SAVE_Programmers;
    public List<GraphicArtist> SAVE_GraphicArtists;
    public List<SoundDesigner> SAVE_SoundDesigner;
    /// <summary>
    /// Six limits in this order: min and max programmers, min and max graphic artists, min and max
    /// sound designers. restore reads indices 0 to 5, so {1,4,0,2,0,1} gives MaxProgrammer 4 and
    /// MaxSoundDesigner 1.
    /// </summary>
    public int[] SAVE_Staffing;
    public List<NewTechnology> SAVE_Technologies;

    public SaveData_Product(Product kProduct)
    {
        SAVE_Name = kProduct.Name;
        SAVE_State = kProduct.State;
        SAVE_InBetaPhase = kProduct.InBetaPhase;
        SAVE_StartProductionDate = kProduct.StartProductionDate;
        SAVE_PauseProductionDate = kProduct.PauseProductionDate;
        SAVE_Price = kProduct.Price;
        SAVE_Programmers = kProduct.Programmers;
        SAVE_GraphicArtists = kProduct.GraphicArtist;
        SAVE_SoundDesigner = kProduct.SoundDesigner;
        SAVE_Staffing = new int[] { kProduct.MinProgrammer, kProduct.MaxProgrammer, kProduct.MinGraphicArtists, kProduct.MaxGraphicArtists, kProduct.MinSoundDesigner, kProduct.MaxSoundDesigner };
        SAVE_Technologies = kProduct.Technologies;
    }

    protected void restore(Product kProduct)
    {
        kProduct.State = SAVE_State;
        kProduct.InBetaPhase = SAVE_InBetaPhase;
        kProduct.StartProductionDate = SAVE_StartProductionDate;
        kProduct.PauseProductionDate = SAVE_PauseProductionDate;
        kProduct.Price = SAVE_Price;
        kProduct.Programmers = SAVE_Programmers;
        kProduct.GraphicArtist = SAVE_GraphicArtists;
        kProduct.SoundDesigner = SAVE_SoundDesigner;
        kProduct.MinProgrammer = SAVE_Staffing[0];
        kProduct.MaxProgrammer = SAVE_Staffing[1];
        kProduct.MinGraphicArtists = SAVE_Staffing[2];
        kProduct.MaxGraphicArtists = SAVE_Staffing[3];
        kProduct.MinSoundDesigner = SAVE_Staffing[4];
        kProduct.MaxSoundDesigner = SAVE_Staffing[5];
        kProduct.Technologies = SAVE_Technologies;
    }
}
