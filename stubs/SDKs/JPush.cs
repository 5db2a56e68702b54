// Stand-in for the JPush Unity plugin (push notifications): there is no push service here. The alias and tag
// calls succeed and their results come back as the plugin sends them, as a Unity message (a JSON string) to the
// object named in Init.
using System.Collections.Generic;
using UnityEngine;

namespace JPush
{
    public static class JPushBinding
    {
        static string s_gameObjectName;

        public static void Init(string gameObjectName) { s_gameObjectName = gameObjectName; }

        public static void SetDebug(bool enable) { }

        public static void SetAlias(int sequence, string alias)
        {
            Reply("OnJPushAliasOperateResult", "{\"sequence\":" + sequence + ",\"code\":0,\"alias\":\"" + alias + "\"}");
        }

        public static void SetTags(int sequence, List<string> tags) { ReplyTags(sequence, tags); }

        public static void AddTags(int sequence, List<string> tags) { ReplyTags(sequence, tags); }

        public static void DeleteTags(int sequence, List<string> tags) { ReplyTags(sequence, tags); }

        public static void CleanTags(int sequence) { ReplyTags(sequence, new List<string>()); }

        static void ReplyTags(int sequence, List<string> tags)
        {
            string list = tags.Count == 0 ? "[]" : "[\"" + string.Join("\",\"", tags) + "\"]";
            Reply("OnJPushTagOperateResult", "{\"sequence\":" + sequence + ",\"code\":0,\"tags\":" + list + "}");
        }

        static void Reply(string method, string json)
        {
            GameObject receiver = s_gameObjectName == null ? null : GameObject.Find(s_gameObjectName);
            if (receiver != null)
            {
                receiver.SendMessage(method, json, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
