using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// A minesweeper level's board (Resources/Levels/, named by the LEVELS table's BYTES column): one
/// string per board row, one character per cell, '1' a cell of the board and '0' a blank outside
/// its shape; and the mine count, which the level table's MINE_COUNT replaces.
/// </summary>
[ProtoContract]
public class MineMapData
{
    [ProtoMember(1)]
    public List<string> Rows = new List<string>();

    [ProtoMember(2)]
    public int Mines;

    public int Row
    {
        get { return Rows.Count; }
    }

    public int Column
    {
        get { return Rows.Count > 0 ? Rows[0].Length : 0; }
    }

    /// <summary>
    /// 1 for a cell of the board, 0 for a blank.
    /// </summary>
    public int GetElementEnable(int row, int column)
    {
        return Rows[row][column] == '0' ? 0 : 1;
    }

    public int GetEnableElementCount()
    {
        int count = 0;
        foreach (string row in Rows)
        {
            foreach (char cell in row)
            {
                if (cell != '0')
                {
                    count++;
                }
            }
        }
        return count;
    }
}
