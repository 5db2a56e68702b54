// Part of the engine stand-in (no Unity counterpart of its own): the registry of live objects and components and the
// work behind GameObject/Component/Object: lifecycle messages found by reflection, activation, destruction, cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static partial class Engine
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> s_methods = new Dictionary<(Type, string, Type), MethodInfo>();
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // ---------- registry ----------
        internal static void Register(GameObject go, SceneData scene)
        {
            go.m_scene = scene ?? SceneManager.s_active;
            s_objects.Add(go);
        }
        internal static List<GameObject> AllObjects() { return s_objects.FindAll(g => !g.m_destroyed); }
        internal static void SetScene(GameObject go, SceneData scene)
        {
            go.m_scene = scene;
            foreach (Transform c in go.m_transform.m_children) SetScene(c.m_gameObject, scene);
        }
        internal static int RootIndex(GameObject go)
        {
            int i = 0;
            foreach (GameObject g in s_objects)
            {
                if (g == go) return i;
                if (!g.m_destroyed && g.m_transform.m_parent == null && g.m_scene == go.m_scene) i++;
            }
            return -1;
        }
        internal static List<GameObject> Roots(SceneData scene)
        {
            return s_objects.FindAll(g => !g.m_destroyed && g.m_scene == scene && g.m_transform.m_parent == null);
        }

        internal static List<Object> FindObjects(Type type, bool firstOnly)
        {
            var found = new List<Object>();
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.m_components) if (type.IsInstanceOfType(c)) found.Add(c);
                if (firstOnly && found.Count > 0) break;
            }
            return found;
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_gameObject;
            if (go == null) return;
            if (go.m_transform.m_parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            SetScene(go, SceneManager.s_dontDestroy);
        }

        // ---------- components and activation ----------
        /// <summary>A script with only constructors that take arguments is made without running one, as Unity does.</summary>
        static Component NewComponent(Type t)
        {
            if (t.GetConstructor(AnyInstance & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) == null)
                return (Component)RuntimeHelpers.GetUninitializedObject(t);
            return (Component)Activator.CreateInstance(t, true);
        }

        internal static Component AddComponent(GameObject go, Type t)
        {
            if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + t);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(t))
            {
                if (t == typeof(RectTransform) && !(go.m_transform is RectTransform)) UseRectTransform(go);
                return t.IsInstanceOfType(go.m_transform) ? go.m_transform : null;
            }
            if (t.IsDefined(typeof(DisallowMultipleComponent), true) && go.GetComponent(t) != null)
            {
                Debug.LogWarning("Can't add component '" + t.Name + "' to " + go.name + " because such a component is already added to the game object!");
                return null;
            }
            foreach (RequireComponent req in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type r in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (r != null && go.GetComponent(r) == null) AddComponent(go, r);
            Component c;
            try { c = NewComponent(t); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
            c.m_gameObject = go;
            go.m_components.Add(c);
            if (c is MonoBehaviour mb)
            {
                s_behaviours.Add(mb);
                if (go.activeInHierarchy) Activate(mb);
            }
            return c;
        }

        static void UseRectTransform(GameObject go)
        {
            Transform old = go.m_transform;
            var r = new RectTransform { m_gameObject = go, m_parent = old.m_parent, m_children = old.m_children,
                m_localPosition = old.m_localPosition, m_localRotation = old.m_localRotation, m_localScale = old.m_localScale };
            if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = r;
            foreach (Transform c in r.m_children) c.m_parent = r;
            go.m_components[0] = r;
            go.m_transform = r;
            old.m_destroyed = true;
        }

        /// <summary>Awake (once) and OnEnable for a behaviour whose object is active in the hierarchy.</summary>
        internal static void Activate(MonoBehaviour mb)
        {
            if (mb.m_destroyed) return;
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                Send(mb, "Awake");
                if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) return;
            }
            if (mb.m_enabled && !mb.m_enabledCalled)
            {
                mb.m_enabledCalled = true;
                Send(mb, "OnEnable");
            }
        }
        internal static void Deactivate(MonoBehaviour mb, bool objectInactive)
        {
            if (mb.m_enabledCalled)
            {
                mb.m_enabledCalled = false;
                Send(mb, "OnDisable");
            }
            if (objectInactive) StopCoroutines(mb, c => true);
        }

        /// <summary>The object went active or inactive in the hierarchy: tell its behaviours and those below it.</summary>
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (go.activeInHierarchy != nowActive) return;
                if (c is MonoBehaviour mb) { if (nowActive) Activate(mb); else Deactivate(mb, true); }
            }
            foreach (Transform child in go.m_transform.m_children.ToArray())
                if (child.m_gameObject.m_activeSelf && child.m_parent == go.m_transform) ActiveChanged(child.m_gameObject, nowActive);
        }

        // ---------- messages ----------
        /// <summary>The instance method of that name (any access, most derived first) taking no parameter or one of paramType.</summary>
        internal static MethodInfo Message(Type type, string name, Type paramType)
        {
            var key = (type, name, paramType);
            lock (s_methods)
            {
                if (s_methods.TryGetValue(key, out MethodInfo m)) return m;
                Type[] args = paramType == null ? Type.EmptyTypes : new[] { paramType };
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(name, AnyInstance, null, args, null);
                return s_methods[key] = m;
            }
        }
        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            MethodInfo m = Message(type, name, null);
            if (m != null || arg == null) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo c in t.GetMethods(AnyInstance))
                    if (c.Name == name && c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) return c;
            return null;
        }

        /// <summary>Calls the behaviour's message method if it has one; an exception is logged, as Unity does.</summary>
        internal static void Send(MonoBehaviour mb, string name, object arg = null, Type argType = null)
        {
            MethodInfo m = Message(mb.GetType(), name, argType);
            if (m == null) return;
            object r = Call(mb, m, argType == null ? null : new[] { arg });
            if (r is IEnumerator routine && mb.m_gameObject != null && mb.m_gameObject.activeInHierarchy) StartCoroutine(mb, routine, null);
        }
        internal static bool CallMessage(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value);
            if (m == null) return false;
            Call(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
            return true;
        }
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException, target as Object); }
            return null;
        }
        internal static void LogException(Exception e, Object context = null)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Debug.LogException(e, context);
        }

        // ---------- destruction ----------
        internal static void QueueDestroy(Object obj, float delay) { s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }
        internal static void ProcessDestroys()
        {
            var due = s_destroyQueue.FindAll(e => e.Value <= Time.time);
            s_destroyQueue.RemoveAll(e => e.Value <= Time.time);
            foreach (var e in due) DestroyNow(e.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            if (obj is GameObject go) DestroyTree(go);
            else if (obj is Transform) Debug.LogError("Destroying the Transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Deactivate(mb, true);
                    if (mb.m_awoken) Send(mb, "OnDestroy");
                }
                if (c.m_destroyed) return;
                c.m_destroyed = true;
                c.m_gameObject.m_components.Remove(c);
                Forget();
            }
            else obj.m_destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
                foreach (Component c in g.m_components.ToArray()) if (c is MonoBehaviour mb) Deactivate(mb, true);
            foreach (GameObject g in all)
                foreach (Component c in g.m_components.ToArray()) if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed) Send(mb, "OnDestroy");
            if (go.m_destroyed) return;
            if (go.m_transform.m_parent != null) go.m_transform.m_parent.m_children.Remove(go.m_transform);
            all.Clear();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                g.m_destroyed = true;
                foreach (Component c in g.m_components) c.m_destroyed = true;
            }
            Forget();
        }
        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform c in go.m_transform.m_children) Collect(c.m_gameObject, all);
        }
        /// <summary>Drops destroyed objects from the registries, with their coroutines and timers.</summary>
        static void Forget()
        {
            s_objects.RemoveAll(g => g.m_destroyed);
            s_behaviours.RemoveAll(b => b.m_destroyed);
            foreach (Coroutine co in s_coroutines) if (co.m_owner.m_destroyed) co.m_done = true;
            s_invokes.RemoveAll(e => e.owner.m_destroyed);
        }

        /// <summary>Destroys every object at once (scene unload, reset).</summary>
        internal static void DestroyAll(Predicate<GameObject> which)
        {
            foreach (GameObject go in s_objects.ToArray())
                if (!go.m_destroyed && go.m_transform.m_parent == null && which(go)) DestroyNow(go);
        }

        // ---------- cloning ----------
        /// <summary>Instantiate: copies a GameObject tree (or a component's tree) with every component and its serialized
        /// fields (public or [SerializeField], of serializable types); references to objects inside the copied tree are
        /// pointed at their copies, others are kept. Other objects are copied field by field.</summary>
        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.m_gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            if (original is Material mat) return new Material(mat) { name = mat.name + "(Clone)" };
            if (src == null)
            {
                Object copy = original.ShallowCopy();
                foreach (FieldInfo f in DataFields(original.GetType()))
                    f.SetValue(copy, CopyValue(f.GetValue(original), map, 0));
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyTree(src, map, pairs);
            foreach (var p in pairs)
            {
                if (p.Key is Behaviour b) ((Behaviour)p.Value).m_enabled = b.m_enabled;
                foreach (FieldInfo f in DataFields(p.Key.GetType()))
                    f.SetValue(p.Value, CopyValue(f.GetValue(p.Key), map, 0));
            }
            root.name = src.name + "(Clone)";
            Transform rt = root.m_transform, st = src.m_transform;
            var all = new List<GameObject>();
            Collect(root, all);
            foreach (GameObject g in all)
            {
                Register(g, parent != null ? parent.m_gameObject.m_scene : null);
                foreach (Component c in g.m_components) if (c is MonoBehaviour mb) s_behaviours.Add(mb);
            }
            if (parent != null) { rt.m_parent = parent; parent.m_children.Add(rt); }
            if (pos.HasValue) { rt.position = pos.Value; rt.rotation = rot.Value; }
            else if (parent == null) { rt.m_localPosition = st.position; rt.m_localRotation = st.rotation; }
            else if (worldSpace)
            {
                rt.position = st.position;
                rt.rotation = st.rotation;
                Vector3 s = st.lossyScale, ps = parent.lossyScale;
                rt.m_localScale = new Vector3(ps.x == 0 ? 0 : s.x / ps.x, ps.y == 0 ? 0 : s.y / ps.y, ps.z == 0 ? 0 : s.z / ps.z);
            }
            else if (rt is RectTransform rr && st is RectTransform sr) rr.anchoredPosition = sr.anchoredPosition;
            if (root.activeInHierarchy) ActiveChanged(root, true);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = GameObject.CreateUnregistered(src.name, src.m_transform is RectTransform);
            dst.tag = src.tag; dst.layer = src.layer; dst.isStatic = src.isStatic; dst.m_activeSelf = src.m_activeSelf;
            map[src] = dst;
            Transform st = src.m_transform, dt = dst.m_transform;
            dt.m_localPosition = st.m_localPosition; dt.m_localRotation = st.m_localRotation; dt.m_localScale = st.m_localScale;
            if (st is RectTransform sr) ((RectTransform)dt).CopyRectFrom(sr);
            map[st] = dt;
            foreach (Component c in src.m_components)
            {
                if (c is Transform) continue;
                Component n;
                try { n = NewComponent(c.GetType()); }
                catch (TargetInvocationException e) { LogException(e.InnerException); continue; }
                n.m_gameObject = dst;
                dst.m_components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in st.m_children)
            {
                GameObject cd = CopyTree(child.m_gameObject, map, pairs);
                cd.m_transform.m_parent = dt;
                dt.m_children.Add(cd.m_transform);
            }
            return dst;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        /// <summary>The fields Unity would serialize: public or [SerializeField] (all, for the engine's own types),
        /// not [NonSerialized] or readonly, of a serializable type; declared below the engine base classes.</summary>
        static FieldInfo[] DataFields(Type type)
        {
            lock (s_fields)
            {
                if (s_fields.TryGetValue(type, out FieldInfo[] cached)) return cached;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                     && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(AnyInstance))
                    {
                        if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || f.IsLiteral) continue;
                        bool engineOwn = t.Assembly == typeof(Object).Assembly;
                        if (!engineOwn && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        if (IsSerializable(f.FieldType)) list.Add(f);
                    }
                return s_fields[type] = list.ToArray();
            }
        }
        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsPointer || t.IsInterface || t.IsAbstract || t == typeof(object)) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializable(t.GetElementType());
            // Unity serializes no nested collection, but here a List whose element type is a List
            // or an array passes, and so does an array of Lists. Instantiate therefore copies a
            // List<int[]> field that Unity would not copy. Arrays of arrays are refused a line
            // above, as Unity does.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || (t.IsValueType && t.Assembly == typeof(Object).Assembly)) return v;
            if (v is Array a)
            {
                Array b = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return b;
            }
            if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (object e in list) l.Add(CopyValue(e, map, depth + 1));
                return l;
            }
            if (depth > 10) return t.IsValueType ? v : null;
            object copy = t.IsValueType || t.GetConstructor(AnyInstance & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) == null
                ? RuntimeHelpers.GetUninitializedObject(t) : Activator.CreateInstance(t, true);
            foreach (FieldInfo f in DataFields(t)) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
            return copy;
        }
    }
}
