using System;

using System.IO;

using UnityEngine;

public class DataLoaderCommon
{
	/// <summary>
	/// Loads the TextAsset at Resources path folder + name (e.g. "Skills/SkillData/" + "1001") and deserializes it
	/// as T, as DataLoader does for tables. Returns default(T) when the asset is missing or deserialization throws.
	/// </summary>
	public static T Load<T>(string folder, string name)
	{
		var dataText = Resources.Load(folder + name) as TextAsset;
		if (dataText == null)
		{
			return default(T);
		}

		T item = default(T);

		try{
			MemoryStream stream = new MemoryStream(dataText.bytes);
			TelmeDexSerializer model = new TelmeDexSerializer();
			item = (T)model.Deserialize(stream, null, typeof(T));
		}catch(Exception ex){
			Debug.LogError("can not Deserialize file " + folder + name + " " + ex.ToString());
		}

		return item;
	}
}
