using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A project of the studio, a game or an engine: its staff by role with the limits the project
/// sets, its technologies and its production dates.
/// </summary>
public class Product
{
    public string Name { get; set; }
    public State State { get; set; }
    public bool InBetaPhase { get; set; }
    public DateTime StartProductionDate { get; set; }
    public DateTime PauseProductionDate { get; set; }
    public int Price { get; set; }

    public List<Programmer> Programmers { get; set; }
    public List<GraphicArtist> GraphicArtist { get; set; }
    public List<SoundDesigner> SoundDesigner { get; set; }
    public int MinProgrammer { get; set; }
    public int MaxProgrammer { get; set; }
    public int MinGraphicArtists { get; set; }
    public int MaxGraphicArtists { get; set; }
    public int MinSoundDesigner { get; set; }
    public int MaxSoundDesigner { get; set; }

    public List<NewTechnology> Technologies { get; set; }

    public Product(string sName)
    {
        Name = sName;
        State = State.Unvoted;
        Programmers = new List<Programmer>();
        GraphicArtist = new List<GraphicArtist>();
        SoundDesigner = new List<SoundDesigner>();
        Technologies = new List<NewTechnology>();
    }

    public List<Employee> workingProgrammers()
    {
        return Programmers.Cast<Employee>().ToList();
    }

    public List<Employee> workingGraphicArtists()
    {
        return GraphicArtist.Cast<Employee>().ToList();
    }

    public List<Employee> workingSoundDesigner()
    {
        return SoundDesigner.Cast<Employee>().ToList();
    }

    /// <summary>The whole team: programmers, then graphic artists, then sound designers.</summary>
    public List<Employee> getEmployees()
    {
        return workingProgrammers().Concat(workingGraphicArtists()).Concat(workingSoundDesigner()).ToList();
    }

    /// <summary>
    /// A frame of production: the time a pause took is added to the schedule once the project runs
    /// again; when the days that ProjectTime gives have passed, the project is released, then told.
    /// </summary>
    public virtual void update()
    {
        if (State != State.Production && State != State.BetaPhase)
            return;

        if (PauseProductionDate > StartProductionDate)
        {
            StartProductionDate += Timeline.Instance.Time - PauseProductionDate;
            PauseProductionDate = default(DateTime);
        }

        if (Timeline.Instance.Time >= StartProductionDate.AddDays(productionDays()))
        {
            release();
            Tools.findGameObject<GameManager>("GameManager").releaseProduct(this);
        }
    }

    /// <summary>The days the project takes with its team, as ProjectTime gives them.</summary>
    public virtual float productionDays()
    {
        return ProjectTime.calculate_ProductionDays(this, Programmers, GraphicArtist, SoundDesigner);
    }

    /// <summary>The project is done: its staff are free again and it counts as released.</summary>
    public void release()
    {
        foreach (Employee kEmployee in getEmployees())
        {
            kEmployee.InProject = false;
            kEmployee.AssignedProject = string.Empty;
        }
        Programmers.Clear();
        GraphicArtist.Clear();
        SoundDesigner.Clear();
        InBetaPhase = false;
        State = State.Released;
    }
}
