/*
 * Estimates production days for a game, an engine product, or a plan whose staff are not hired
 * yet, all by one formula. A fixed part (stars, resolution and languages scaled by budget, plus 30
 * per platform or system) is added to a technology part. The technology part is the technologies'
 * summed days per unit of work share, times the largest discipline load. A load is that
 * discipline's share times its minimum staff squared, divided by its assigned staff. The sum is
 * scaled by a work multiplier from GameData.Instance; _selectResult 1, 2 or 3 returns programming,
 * graphics or sound alone, and any other value the overall estimate.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectTime
{
    /// <summary>
    /// Returns the sum, not the average, of the employees' Quality; callers divide by the count and
    /// skip empty lists, for which this returns 0. The five overloads below repeat this for Speed
    /// and the other employee types.
    /// </summary>
    private static int calculate_Stars_Quality(List<Programmer> _employees)
    {
        int nSummery = 0;
        foreach (Programmer _employee in _employees)
        {
            nSummery += _employee.Quality;
        }
        return nSummery;
    }

    private static int calculate_Stars_Speed(List<Programmer> _employees)
    {
        int nSummery = 0;
        foreach (Programmer _employee in _employees)
        {
            nSummery += _employee.Speed;
        }
        return nSummery;
    }

    private static int calculate_Stars_Quality(List<GraphicArtist> _employees)
    {
        int nSummery = 0;
        foreach (GraphicArtist _employee in _employees)
        {
            nSummery += _employee.Quality;
        }
        return nSummery;
    }

    private static int calculate_Stars_Speed(List<GraphicArtist> _employees)
    {
        int nSummery = 0;
        foreach (GraphicArtist _employee in _employees)
        {
            nSummery += _employee.Speed;
        }
        return nSummery;
    }

    private static int calculate_Stars_Quality(List<SoundDesigner> _employees)
    {
        int nSummery = 0;
        foreach (SoundDesigner _employee in _employees)
        {
            nSummery += _employee.Quality;
        }
        return nSummery;
    }

    private static int calculate_Stars_Speed(List<SoundDesigner> _employees)
    {
        int nSummery = 0;
        foreach (SoundDesigner _employee in _employees)
        {
            nSummery += _employee.Speed;
        }
        return nSummery;
    }

    /// <summary>
    /// Game overload: the fixed part draws on _game's Stars, Budget, Resolution, Languages and
    /// Platforms.
    /// </summary>
    public static float calculate_ProductionDays(Game _game, List<Programmer> _programmer, List<GraphicArtist> _graphics, List<SoundDesigner> _sounds, int _selectResult = 0)
    {
        // number of employees minimal needed
        int[] minimumEmployees =
        {
            _game.MinProgrammer, _game.MinGraphicArtists, _game.MinSoundDesigner
        };
        // number of employees maximal needed
        int[] maximumEmployees =
        {
            _game.MaxProgrammer, _game.MaxGraphicArtists, _game.MaxSoundDesigner
        };

        //Speed of employees -3 s.u.s.
        int[] threeSpeed =
        {
            -3, -3, -3
        };
        //Add Speed from project employees /Employee count
        if (_programmer.Count != 0)
            threeSpeed[0] += calculate_Stars_Speed(_programmer) / _programmer.Count;
        if (_graphics.Count != 0)
            threeSpeed[1] += calculate_Stars_Speed(_graphics)/_graphics.Count;
        if (_sounds.Count != 0)
            threeSpeed[2] += calculate_Stars_Speed(_sounds) / _sounds.Count;

        //Quality of employees -3 s.u.s.
        int[] threeQuality =
        {
            -3, -3, -3
        };
        //Add Quality from project employees / employee count
        if (_programmer.Count != 0)
            threeQuality[0] += calculate_Stars_Quality(_programmer)/ _programmer.Count;
        if (_graphics.Count != 0)
            threeQuality[1] += calculate_Stars_Quality(_graphics) / _graphics.Count;
        if (_sounds.Count != 0)
            threeQuality[2] += calculate_Stars_Quality(_sounds) / _sounds.Count;



        //calculation of stars
        int nRating = 0;
        // Stays 0 for any Budget other than Low, Middle or High, which zeroes the star, resolution
        // and language term while the per-platform 30s still count.
        float fBudgetFactor = 0f;
        //Share of work in files
        //100 programming
        //0 graphics
        //0 sounds
        float[] fWork_Files =
        {
            100, 0, 0
        };
        // Holds summed technology days until it is divided by the total work share further down.
        float fTechProdTime = 0;
        // calculate stars
        foreach (int nStars in _game.Stars)
        {
            // Add the stars to the sum
            nRating += nStars;
        }
        switch (_game.Budget)
        {
            case Budget.Low:
                fBudgetFactor = 1f;
                break;
            case Budget.Middle:
                fBudgetFactor = 1.5f;
                break;
            case Budget.High:
                fBudgetFactor = 1.75f;
                break;
            default:
                break;
        }

        foreach (var newTech in _game.Technologies)
        {
            // An engine with a non-empty name halves each technology's shares and days; the test
            // gives the same answer on every pass.
            if (_game.Engine.Name != string.Empty)
            {
                fWork_Files[0] += newTech.ShareProgramming*0.5f;
                fWork_Files[1] += newTech.ShareGraphic*0.5f;
                fWork_Files[2] += newTech.ShareSound*0.5f;
                fTechProdTime += newTech.ProductionDays*0.5f;
            }
            else
            {
                fWork_Files[0] += newTech.ShareProgramming;
                fWork_Files[1] += newTech.ShareGraphic;
                fWork_Files[2] += newTech.ShareSound;
                fTechProdTime += newTech.ProductionDays;
            }

        }

        float platformTime = 0f;
        // Example: stars 3, 3 and 3 give nRating 9; with resolution 2, one language and a Middle
        // budget this is (63 + 40 + 7) * 1.5 = 165.
        platformTime = ((nRating * 7) + (20 * _game.Resolution) + (7 * _game.Languages)) * fBudgetFactor;
        // Adds 30 for every entry in every platform's list, not per key, so a key with an empty
        // list adds nothing; two entries bring the example to 225.
        foreach (KeyValuePair<int, List<int>> kvp in _game.Platforms)
        {
            foreach (int item in kvp.Value)
            {
                platformTime += 30;
            }            
        }        

        // Turns total days into days per unit of work share; with no technologies this is 0.
        // Example: one technology with shares 20, 30 and 10 and 40 days, no engine, gives shares
        // 120, 30 and 10, and 40 / 160 = 0.25.
        fTechProdTime = fTechProdTime/(fWork_Files[0] + fWork_Files[1] + fWork_Files[2]);
        float maxValue = 0;
        float tempValue = 0;
        // Starts at 0.9, adds 0.1 per WorkingType step, 0.01 per working hour below 8 (subtracting
        // above 8) and 0.005 per holiday; type 1, 8 hours and 10 holidays give 1.05.
        float work_multiplier = 0.9f + GameData.Instance.WorkingType * 0.1f + (8 - GameData.Instance.WorkingHours) * 0.01f + GameData.Instance.Holidays * 0.005f;
        //calculate programming times
        if (_selectResult == 1)
        {
            // A load grows with the square of the minimum staff and shrinks with the staff
            // actually assigned; no staff divides by 1 instead of 0.
            tempValue = fWork_Files[0]*minimumEmployees[0]*minimumEmployees[0];
            tempValue /= _programmer.Count == 0 ? 1 : _programmer.Count;
            // Only the overall result adds BetaTest, after the multiplier.
            return ((fWork_Files[0] == 0) ? 0 : platformTime + fTechProdTime*tempValue) * work_multiplier;
        }
        //calculate graphics times
        if (_selectResult == 2)
        {
            tempValue = fWork_Files[1] * minimumEmployees[1] * minimumEmployees[1];
            tempValue /= _graphics.Count == 0 ? 1 : _graphics.Count;
            // A discipline with zero share returns 0 outright, dropping even the fixed part;
            // otherwise each single-discipline result counts the fixed part in full.
            return ((fWork_Files[1] == 0) ? 0 : platformTime + fTechProdTime * tempValue) * work_multiplier;
        }
        //calculate sound times
        if (_selectResult == 3)
        {
            tempValue = fWork_Files[2] * minimumEmployees[2] * minimumEmployees[2];
            tempValue /= _sounds.Count == 0 ? 1 : _sounds.Count;
            return ((fWork_Files[2] == 0) ? 0 : platformTime + fTechProdTime * tempValue) * work_multiplier;
        }
        //calculate longterm
        tempValue = fWork_Files[0] * minimumEmployees[0] * minimumEmployees[0];
        tempValue /= _programmer.Count == 0 ? 1 : _programmer.Count;
        // Only the largest of the three loads counts, so adding staff to a discipline whose load
        // is not the largest leaves the overall result unchanged.
        maxValue = tempValue;

        tempValue = fWork_Files[1] * minimumEmployees[1] * minimumEmployees[1];        
        tempValue /= _graphics.Count == 0 ? 1 : _graphics.Count;
        maxValue = maxValue > tempValue ? maxValue : tempValue;

        tempValue = fWork_Files[2] * minimumEmployees[2] * minimumEmployees[2];
        tempValue /= _sounds.Count == 0 ? 1 : _sounds.Count;
        maxValue = maxValue > tempValue ? maxValue : tempValue;

        // Continuing the example with minimums 2, 1 and 1 and staff 3, 1 and 0: loads are 120 * 4
        // / 3 = 160, 30 and 10, so (225 + 0.25 * 160) * 1.05 = 278.25 before BetaTest.
        return (platformTime + fTechProdTime * maxValue) * work_multiplier + _game.BetaTest;
    }

    /// <summary>
    /// Engine product overload: technologies weigh 1.5 times, the fixed part is a flat 30 with no
    /// stars, budget, resolution, languages or platforms, and nothing is added after the
    /// multiplier; staff and selection work as in the game overload.
    /// </summary>
    public static float calculate_ProductionDays(Product _engine, List<Programmer> _programmer, List<GraphicArtist> _graphics, List<SoundDesigner> _sounds, int _selectResult = 0)
    {
        // number of employees minimal needed
        int[] minimumEmployees =
        {
            _engine.MinProgrammer, _engine.MinGraphicArtists, _engine.MinSoundDesigner
        };
        // number of employees maximal needed
        int[] maximumEmployees =
        {
            _engine.MaxProgrammer, _engine.MaxGraphicArtists, _engine.MaxSoundDesigner
        };

        //Speed of employees -3 s.u.s.
        int[] threeSpeed =
        {
            -3, -3, -3
        };
        //Add Speed from project employees /Employee count
        if (_programmer.Count != 0)
            threeSpeed[0] += calculate_Stars_Speed(_programmer) / _programmer.Count;
        if (_graphics.Count != 0)
            threeSpeed[1] += calculate_Stars_Speed(_graphics) / _graphics.Count;
        if (_sounds.Count != 0)
            threeSpeed[2] += calculate_Stars_Speed(_sounds) / _sounds.Count;

        //Quality of employees -3 s.u.s.
        int[] threeQuality =
        {
            -3, -3, -3
        };
        //Add Quality from project employees / employee count
        if (_programmer.Count != 0)
            threeQuality[0] += calculate_Stars_Quality(_programmer) / _programmer.Count;
        if (_graphics.Count != 0)
            threeQuality[1] += calculate_Stars_Quality(_graphics) / _graphics.Count;
        if (_sounds.Count != 0)
            threeQuality[2] += calculate_Stars_Quality(_sounds) / _sounds.Count;

        //Share of work in files
        //100 programming
        //0 graphics
        //0 sounds
        float[] fWork_Files =
        {
            100, 0, 0
        };
        float fTechProdTime = 0;
        foreach (var newTech in _engine.Technologies)
        {                        
            fWork_Files[0] += newTech.ShareProgramming * 1.5f;
            fWork_Files[1] += newTech.ShareGraphic * 1.5f;
            fWork_Files[2] += newTech.ShareSound * 1.5f;
            fTechProdTime += newTech.ProductionDays*1.5f;
        }

        float platformTime = 0f;
        platformTime = 30;

        // Example: one technology with programming share 20 and 40 days becomes 30 and 60, giving
        // 60 / 130, about 0.46 days per share unit.
        fTechProdTime = fTechProdTime / (fWork_Files[0] + fWork_Files[1] + fWork_Files[2]);
        float maxValue = 0;
        float tempValue = 0;
        float work_multiplier = 0.9f + GameData.Instance.WorkingType * 0.1f + (8 - GameData.Instance.WorkingHours) * 0.01f + GameData.Instance.Holidays * 0.005f;
        //calculate programming times
        if (_selectResult == 1)
        {
            tempValue = fWork_Files[0] * minimumEmployees[0] * minimumEmployees[0];
            tempValue /= _programmer.Count == 0 ? 1 : _programmer.Count;
            return ((fWork_Files[0] == 0) ? 0 : platformTime + fTechProdTime * tempValue) * work_multiplier;
        }
        //calculate graphics times
        if (_selectResult == 2)
        {
            tempValue = fWork_Files[1] * minimumEmployees[1] * minimumEmployees[1];
            tempValue /= _graphics.Count == 0 ? 1 : _graphics.Count;
            return ((fWork_Files[1] == 0) ? 0 : platformTime + fTechProdTime * tempValue) * work_multiplier;
        }
        //calculate sound times
        if (_selectResult == 3)
        {
            tempValue = fWork_Files[2] * minimumEmployees[2] * minimumEmployees[2];
            tempValue /= _sounds.Count == 0 ? 1 : _sounds.Count;
            return ((fWork_Files[2] == 0) ? 0 : platformTime + fTechProdTime * tempValue) * work_multiplier;
        }
        //calculate longterm
        tempValue = fWork_Files[0] * minimumEmployees[0] * minimumEmployees[0];
        tempValue /= _programmer.Count == 0 ? 1 : _programmer.Count;
        maxValue = tempValue;

        tempValue = fWork_Files[1] * minimumEmployees[1] * minimumEmployees[1];
        tempValue /= _graphics.Count == 0 ? 1 : _graphics.Count;
        maxValue = maxValue > tempValue ? maxValue : tempValue;

        tempValue = fWork_Files[2] * minimumEmployees[2] * minimumEmployees[2];
        tempValue /= _sounds.Count == 0 ? 1 : _sounds.Count;
        maxValue = maxValue > tempValue ? maxValue : tempValue;

        return (platformTime + fTechProdTime * maxValue) * work_multiplier;
    }

    /// <summary>
    /// Planning overload that takes planned staff counts in place of employee lists. _isGame and
    /// _gameHasEngine choose a technology weight of 1.5 for non-games, 0.5 for games with an
    /// engine, and 1 for games without one. Both arrays are read at indices 0 to 2 for the overall
    /// result, and nothing is added after the multiplier.
    /// </summary>
    public static float calculate_ProductionDaysPlanning(int[] _stars, List<NewTechnology> _technologies, Budget _budget, int _resolution, int _languages, int[] _minimumEmployees, int[] _plannedEmployees, bool _isGame = false, int _plannedSystems = 1, bool _gameHasEngine = false, int _selectResult = 0)
    {
        int[] minimumEmployees =
        {
            0, 0, 0
        };

        int[] plannedEmployees =
        {
            0, 0, 0
        };

        int nRating = 0;
        float fBudgetFactor = 0f;
        //Share of work in files
        //100 programming
        //0 graphics
        //0 sounds
        float[] fWork_Files =
        {
            100, 0, 0
        };
        float fTechProdTime = 0;

        // A null or empty list leaves fTechProdTime at 0, so only the fixed part remains.
        if (_technologies != null)
        {
            if (_technologies.Count != 0)
            {
                foreach (var newTech in _technologies)
                {
                    if (!_isGame)
                    {
                        fWork_Files[0] += newTech.ShareProgramming * 1.5f;
                        fWork_Files[1] += newTech.ShareGraphic * 1.5f;
                        fWork_Files[2] += newTech.ShareSound * 1.5f;
                        fTechProdTime += newTech.ProductionDays * 1.5f;
                    }
                    else if (_gameHasEngine)
                    {
                        fWork_Files[0] += newTech.ShareProgramming * 0.5f;
                        fWork_Files[1] += newTech.ShareGraphic * 0.5f;
                        fWork_Files[2] += newTech.ShareSound * 0.5f;
                        fTechProdTime += newTech.ProductionDays * 0.5f;
                    }
                    else
                    {
                        fWork_Files[0] += newTech.ShareProgramming;
                        fWork_Files[1] += newTech.ShareGraphic;
                        fWork_Files[2] += newTech.ShareSound;
                        fTechProdTime += newTech.ProductionDays;
                    }
                }
            }
        }

        float platformTime = 0f;
        // Stars, budget, resolution and languages count only for games, and _stars must then be
        // non-null, as a foreach over null throws.
        if(_isGame)
        {
            // calculate stars
            foreach (int nStars in _stars)
            {
                // Add the stars to the sum
                nRating += nStars;
            }
            switch (_budget)
            {
                case Budget.Low:
                    fBudgetFactor = 1f;
                    break;
                case Budget.Middle:
                    fBudgetFactor = 1.5f;
                    break;
                case Budget.High:
                    fBudgetFactor = 1.75f;
                    break;
                default:
                    break;
            }
            platformTime = ((nRating * 7) + (20 * _resolution) + (7 * _languages)) * fBudgetFactor;
        }
        // Adds 30 per planned system for games and non-games alike; the default of 1 gives the
        // same flat 30 as the product overload.
        platformTime += _plannedSystems * 30;
        

        fTechProdTime = fTechProdTime / (fWork_Files[0] + fWork_Files[1] + fWork_Files[2]);
        float maxValue = 0;
        float tempValue = 0;
        float work_multiplier = 0.9f + GameData.Instance.WorkingType * 0.1f + (8 - GameData.Instance.WorkingHours)*0.01f + GameData.Instance.Holidays * 0.005f;
        //calculate programming times
        if (_selectResult == 1)
        {
            tempValue = fWork_Files[0] * _minimumEmployees[0] * _minimumEmployees[0];
            // A planned count of 0 divides by 1, so the load stays at share times minimum squared.
            tempValue /= _plannedEmployees[0] == 0 ? 1 : _plannedEmployees[0];
            return ((fWork_Files[0] == 0) ? 0 : platformTime + fTechProdTime * tempValue) * work_multiplier;
        }
        //calculate graphics times
        if (_selectResult == 2)
        {
            tempValue = fWork_Files[1] * _minimumEmployees[1] * _minimumEmployees[1];
            tempValue /= _plannedEmployees[1] == 0 ? 1 : _plannedEmployees[1];
            return ((fWork_Files[1] == 0) ? 0 : platformTime + fTechProdTime * tempValue) * work_multiplier;
        }
        //calculate sound times
        if (_selectResult == 3)
        {
            tempValue = fWork_Files[2] * _minimumEmployees[2] * _minimumEmployees[2];
            tempValue /= _plannedEmployees[2] == 0 ? 1 : _plannedEmployees[2];
            return ((fWork_Files[2] == 0) ? 0 : platformTime + fTechProdTime * tempValue) * work_multiplier;
        }
        //calculate longterm
        tempValue = fWork_Files[0] * _minimumEmployees[0] * _minimumEmployees[0];
        tempValue /= _plannedEmployees[0] == 0 ? 1 : _plannedEmployees[0];
        maxValue = tempValue;

        tempValue = fWork_Files[1] * _minimumEmployees[1] * _minimumEmployees[1];
        tempValue /= _plannedEmployees[1] == 0 ? 1 : _plannedEmployees[1];
        maxValue = maxValue > tempValue ? maxValue : tempValue;

        tempValue = fWork_Files[2] * _minimumEmployees[2] * _minimumEmployees[2];
        tempValue /= _plannedEmployees[2] == 0 ? 1 : _plannedEmployees[2];
        maxValue = maxValue > tempValue ? maxValue : tempValue;

        return (platformTime + fTechProdTime * maxValue) * work_multiplier;
    }

}
