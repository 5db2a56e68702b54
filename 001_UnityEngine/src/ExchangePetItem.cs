/*
 * Controls one pet model in the exchange shop: which decorations it has on, and whether it is
 * drawn in its own materials or as a black silhouette. InitExchangePetItem stores the data, keeps
 * the prefab's shader and shared materials, and rebuilds decorations from the saved pet record.
 * ChangeDecoration toggles one decoration, and like BuyNewDecoration it sends the whole
 * FittingList to the server. Through ChangeDecoration, FittingList holds at most one ID per
 * PART_SOCKET.
 */
using System.Collections.Generic;
using UnityEngine;
using csproto;
using TelmeDex;

public class ExchangePetItem : MonoBehaviour
{
    public PlayerController PetController
    {
        get { return gameObject.GetComponent<PlayerController>(); }
    }
    public EXCHANGE_SHOP_DATA ExchangeShopData { get; private set; }
    public PETS_DATA PetData { get; private set; }
    public List<int> FittingList { get; private set; }

    public Shader PrefabShader { get; private set; }

    private Material[] prefabMaterials;

    public void InitExchangePetItem(EXCHANGE_SHOP_DATA exchangeData, PETS_DATA petData, GameObject petPrefab)
    {
        ExchangeShopData = exchangeData;
        PetData = petData;
        FittingList = new List<int>();
        PrefabShader = petPrefab.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial.shader;
        prefabMaterials = petPrefab.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterials;

        ResetDecorationInRecord();
    }

    /// <summary>
    /// Toggles one decoration, and in both cases the socket's children are destroyed first. An ID
    /// already in FittingList is removed. Otherwise the prefab is spawned on the socket and
    /// replaces any listed ID on the same socket. Example: with 5 on a socket, fitting 7 there
    /// destroys 5's model, spawns 7 and leaves only 7 listed.
    /// </summary>
    public void ChangeDecoration(int decorationID)
    {
        DECORATIONS_DATA decorationData = DICT_DECORATIONS.Para[decorationID];
        Transform parent = TransformHelper.FindChildWithName(transform, decorationData.PART_SOCKET);
        NGUITools.DestroyChildren(parent);

        if (FittingList.Contains(decorationID))
        {
            FittingList.Remove(decorationID);
        }
        else
        {
            GameObject decorationPrefab = ResLoader.Load<GameObject>(decorationData.PREFAB);
            GameObject decoration = Instantiate(decorationPrefab);
            decoration.layer = (int)EGameObjectLayer.EGameObjectLayer_Player;
            decoration.transform.parent = parent;
            decoration.transform.localPosition = Vector3.zero;
            decoration.transform.localEulerAngles = Vector3.zero;
            decoration.transform.localScale = Vector3.one;

            int decorationIDTmp = 0;
            foreach (int id in FittingList)
            {
                DECORATIONS_DATA decoDataTmp = DICT_DECORATIONS.Para[id];
                if (decoDataTmp.PART_SOCKET == decorationData.PART_SOCKET)
                {
                    decorationIDTmp = id;
                    break;
                }
            }
            // Zero serves as the no-match marker from the loop above.
            if (decorationIDTmp != 0)
            {
                FittingList.Remove(decorationIDTmp);
            }

            FittingList.Add(decorationID);
        }

        SavePetDecorationRecord();
    }

    public void BuyNewDecoration()
    {
        SavePetDecorationRecord();
    }

    /// <summary>
    /// Clears every fitted model and the list, then replays each saved decoration through
    /// ChangeDecoration. Each replay also sends the list to the server.
    /// </summary>
    public void ResetDecorationInRecord()
    {
        foreach (int decoID in FittingList)
        {
            DECORATIONS_DATA decoData = DICT_DECORATIONS.Para[decoID];
            Transform parent = TransformHelper.FindChildWithName(transform, decoData.PART_SOCKET);
            NGUITools.DestroyChildren(parent);
        }
        FittingList.Clear();
        
        ObjPet petRecord = Singleton<GameSaver>.Instance.Recoder.FindPet(PetData.ID);
        if (petRecord != null)
        {
            foreach (int decoID in petRecord.Decorations)
            {
                ChangeDecoration(decoID);
            }
        }
    }

    /// <summary>
    /// Gives each material of the child skinned renderer the built-in Sprites/Default shader and a
    /// black color. Reading materials works on per-renderer instances rather than the prefab's
    /// shared materials.
    /// </summary>
    public void SetPetNotOwnedShader()
    {
        Shader greyShader = Shader.Find("Sprites/Default");
        Material[] mats = transform.GetComponentInChildren<SkinnedMeshRenderer>().materials;
        if (mats != null)
        {
            foreach (Material m in mats)
            {
                m.shader = greyShader;
                m.color = Color.black;
            }
        }
    }

    /// <summary>
    /// Undoes the silhouette by restoring the saved shader and copying properties back from the
    /// prefab material at the same index. Indices the prefab lacks or holds null for are skipped.
    /// </summary>
    public void ResetPrefabShader()
    {
        Material[] mats = transform.GetComponentInChildren<SkinnedMeshRenderer>().materials;
        if (mats != null)
        {
            for (int i = 0; i < mats.Length; i++)
            {
                mats[i].shader = PrefabShader;
                if (prefabMaterials != null && i < prefabMaterials.Length && prefabMaterials[i] != null)
                {
                    mats[i].CopyPropertiesFromMaterial(prefabMaterials[i]);
                }
            }
        }
    } 

    private void SavePetDecorationRecord()
    {
        csproto.CSMsgReqBody body = new csproto.CSMsgReqBody();
        int bodyType = body.Construct(typeof(csproto.CSReqUpdatePetDecorations));

        body.ChangePetDecoration.petID = (uint)PetData.ID;
        foreach (int decoID in FittingList)
        {
            body.ChangePetDecoration.dressUp.Add((uint)decoID);
        }

        GameSystem.NetSys.SendMsg(body, bodyType, 0);
    }
}
