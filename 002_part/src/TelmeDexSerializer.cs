using System;
using System.IO;
using ProtoBuf.Meta;

/// <summary>
/// The game's precompiled table model: reads what protobuf-net's runtime model reads.
/// </summary>
public class TelmeDexSerializer
{
	public object Deserialize(Stream source, object value, Type type)
	{
		return RuntimeTypeModel.Default.Deserialize(source, value, type);
	}
}
