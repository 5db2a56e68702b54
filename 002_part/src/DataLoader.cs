/*
 * Loads the Resources text asset at "Data/" plus T's type name and deserializes its bytes into T
 * with TelmeDexSerializer, returning default(T) when the asset is missing or decoding throws.
 */
using ProtoBuf.Meta;
using System;

using System.IO;

using UnityEngine;

public class DataLoader
{
	public static  T Load<T>()
	{
		string strPath = typeof(T).Name;

		var dataText = Resources.Load("Data/" + strPath) as TextAsset;
		if( dataText == null)
		{
			return default(T);
		}

		T item = default(T);

		try{
			MemoryStream stream =  new MemoryStream(dataText.bytes);
			TelmeDexSerializer model = new TelmeDexSerializer();
     	    item = (T)model.Deserialize(stream, null, typeof(T));
		}catch(Exception ex){
			// The exception is only logged, so callers receive default(T) rather than an error.
			Debug.LogError("can not Deserialize file " + strPath + " " + ex.ToString());
		}

		return item;
	}

}
