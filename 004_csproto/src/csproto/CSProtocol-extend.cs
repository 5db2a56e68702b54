/*
 * Builds lookup tables once per process from the protobuf-net runtime model of CSMsgReqBody and
 * CSMsgResBody. Each body gets a table from member type to tag, and both share one table from tag
 * to type name. Construct uses the request table to create and attach a slot from its type, and
 * GetProtocolID answers from the response table.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;


namespace csproto
{
	// 网络协议用到的全局变量
	public class Consts
	{
	    public Consts()
	    {
            
	    }

		public static int CS_PROTO_VERSION = 10000; // 客户端与服务器通信的协议版本号
	}

	// 扩展协议，为了让协议用起来更方便
	public static class CSProtoExtension
	{
		static CSProtoExtension()
		{
			// 根据type，获取id
			MetaType reqType = RuntimeTypeModel.Default[typeof(CSMsgReqBody)];
			foreach (ValueMember meta in reqType.GetFields())
			{
				// A later member of the same type overwrites the earlier tag. For names, the first
				// type seen for a tag is kept, and request types are read before response types.
				g_reqBodyMap[meta.MemberType] = meta.FieldNumber;
				if (!g_ProtoName.ContainsKey(meta.FieldNumber))
				{
					g_ProtoName.Add(meta.FieldNumber, meta.MemberType.ToString());
				}
			}
			MetaType resType = RuntimeTypeModel.Default[typeof(CSMsgResBody)];
			foreach (ValueMember meta in resType.GetFields())
			{
				g_resBodyMap[meta.MemberType] = meta.FieldNumber;
				if (!g_ProtoName.ContainsKey(meta.FieldNumber))
				{
					g_ProtoName.Add(meta.FieldNumber, meta.MemberType.ToString());
				}
			}
		}

		// type的话，返回CSMsgReqBody的ID
		static Dictionary<Type, int> g_reqBodyMap = new Dictionary<Type, int>();

		static Dictionary<Type, int> g_resBodyMap = new Dictionary<Type, int>();		

		static Dictionary<int, string> g_ProtoName = new Dictionary<int, string>();


		// XX_Body, body对象的type
		public static int Construct(this CSMsgReqBody msg, Type msg_type)
		{
			int protocol;
			if (!g_reqBodyMap.TryGetValue(msg_type, out protocol))
			{
				return -1;
			}

			ValueMember member = RuntimeTypeModel.Default[msg.GetType()][protocol];
			if (member == null)
			{
				return -1;
			}

			// The slot type needs a public parameterless constructor. The cast below assumes each
			// slot is a property.
			System.Reflection.ConstructorInfo c = member.MemberType.GetConstructor(new Type[] { });
			object o = c.Invoke(null);
			((System.Reflection.PropertyInfo)member.Member).SetValue(msg, o, null);

			return protocol;
		}

		// class type.
		public static int GetProtocolID(this Type msg_type)
		{
			int protocol;
			if (!g_resBodyMap.TryGetValue(msg_type, out protocol))
			{
				return -1;
			}

			return protocol;
		}	

		public static string GetProtoName(int id)
		{
			string name = "";
			// On a miss TryGetValue sets name to null, so an unknown id returns null.
			g_ProtoName.TryGetValue(id, out name);
			return name;
		}

	}
}
