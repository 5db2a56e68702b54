/*
 * Holds one pet's ID and its worn decoration IDs, lets the player toggle a decoration, where
 * adding one replaces a decoration worn on the same body socket, and copies the state into a
 * protobuf pet message.
 */
using System;
using System.Collections.Generic;
using csproto;

[System.Serializable]
public class ObjPet : ObjBase
{
    public int ID { get; set; }
    // 装饰物
    public List<int> Decorations { get; set; }

    public ObjPet()
    {
        ID = 0;
        Decorations = new List<int>();
    }

    public void InitPet(int id)
    {
        ID = id;
    }

    public void ChangeDecoration(int decorationID)
    {
        // Toggle: choosing a worn decoration takes it off. Otherwise the first worn decoration on
        // the same PART_SOCKET is swapped out, e.g. wearing [5] on the head and choosing 7 for the
        // head leaves [7].
        if (Decorations.Contains(decorationID))
        {
            Decorations.Remove(decorationID);
        }
        else
        {
            int needRemoveId = 0;
            var decorationData = DICT_DECORATIONS.Para[decorationID];
            foreach (var tmpId in Decorations)
            {
                var decoration = DICT_DECORATIONS.Para[tmpId];
                if (decoration.PART_SOCKET == decorationData.PART_SOCKET)
                {
                    needRemoveId = decoration.ID;
                    break;
                }
            }

            if (Decorations.Contains(needRemoveId))
                Decorations.Remove(needRemoveId);

            Decorations.Add(decorationID);
        }
    }

    public void UpdateDecorations(List<int> decorations)
    {
        // Keeps the caller's list object itself, so later changes show up in both.
        Decorations = decorations;
    }

    public void FillObject(csproto.CSGamePetInfo petInfo)
    {
        petInfo.id = (uint)ID;
        // Cleared first so repeated fills do not append duplicates.
        petInfo.decorations.Clear();
        foreach (var i in Decorations)
            petInfo.decorations.Add((uint)i);
    }
}
