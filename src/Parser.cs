using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A text table: one row a line, cells separated by a tab, column 0 the row's key. Rows with fewer
/// cells are filled up with empty ones; an absent table has no rows.
/// </summary>
public class Parser
{
    private readonly List<string[]> m_akRows = new List<string[]>();
    private readonly Dictionary<string, string[]> m_akByKey = new Dictionary<string, string[]>();

    public Parser(TextAsset kTextAsset, int nColumns)
    {
        if (kTextAsset == null)
            return;

        foreach (string sLine in kTextAsset.text.Split('\n'))
        {
            string sRow = sLine.TrimEnd('\r');
            if (sRow.Length == 0)
                continue;

            string[] asCells = new string[nColumns];
            string[] asRead = sRow.Split('\t');
            for (int i = 0; i < nColumns; i++)
                asCells[i] = i < asRead.Length ? asRead[i] : string.Empty;

            m_akRows.Add(asCells);
            m_akByKey[asCells[0]] = asCells;
        }
    }

    public int rows()
    {
        return m_akRows.Count;
    }

    /// <summary>The row with this key, or null.</summary>
    public string[] row(string sKey)
    {
        string[] asRow;
        return m_akByKey.TryGetValue(sKey, out asRow) ? asRow : null;
    }

    /// <summary>A cell of the row with this key, or null where there is no such row.</summary>
    public string text(string sKey, int nColumn)
    {
        string[] asRow = row(sKey);
        return asRow != null ? asRow[nColumn] : null;
    }

    /// <summary>The i-th row in the table's order.</summary>
    public string[] getRowFromListID(int nIndex)
    {
        return m_akRows[nIndex];
    }
}
