// Stands in for DevExpress.Xpo.Metadata: a plain stand-in. Class infos describe the table a
// persistent class is stored in (PersistentAttribute) and its members (the key marked by
// KeyAttribute); classes made at runtime keep the type of their base class.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Xpo
{
    /// <summary>Names the table (or the column) a class (or member) is stored in.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class PersistentAttribute : Attribute
    {
        public PersistentAttribute() { }

        public PersistentAttribute(string mapTo)
        {
            MapTo = mapTo;
        }

        public string MapTo { get; private set; }
    }

    /// <summary>Marks the key member; AutoGenerate when the database makes its values.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class KeyAttribute : Attribute
    {
        public KeyAttribute() { }

        public KeyAttribute(bool autoGenerate)
        {
            AutoGenerate = autoGenerate;
        }

        public bool AutoGenerate { get; private set; }
    }

    /// <summary>Marks a class or member that is not stored.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class NonPersistentAttribute : Attribute
    {
    }
}

namespace DevExpress.Xpo.Metadata
{
    /// <summary>Class infos by type or name.</summary>
    public abstract class XPDictionary
    {
        private readonly Dictionary<string, XPClassInfo> _classes = new Dictionary<string, XPClassInfo>();

        /// <summary>The class info of a persistent type, made on first use.</summary>
        public XPClassInfo GetClassInfo(Type classType)
        {
            XPClassInfo ci;
            if (!_classes.TryGetValue(classType.FullName, out ci))
            {
                ci = new XPClassInfo(this, classType.Name, classType, classType.BaseType != null && typeof(XPLiteObject).IsAssignableFrom(classType.BaseType) && classType.BaseType != typeof(XPLiteObject) ? GetClassInfo(classType.BaseType) : null);
                var pa = (PersistentAttribute)Attribute.GetCustomAttribute(classType, typeof(PersistentAttribute), false);
                if (pa != null) ci.AddAttribute(pa);
                _classes[classType.FullName] = ci;
            }
            return ci;
        }

        /// <summary>Makes a class at runtime that derives from the given one and is stored in a table of its name.</summary>
        public XPClassInfo CreateClass(XPClassInfo baseClass, string className)
        {
            var ci = new XPClassInfo(this, className, baseClass?.ClassType ?? typeof(XPLiteObject), baseClass);
            _classes[className] = ci;
            return ci;
        }

        public XPClassInfo QueryClassInfo(string className)
        {
            XPClassInfo ci;
            return _classes.TryGetValue(className, out ci) ? ci : null;
        }
    }

    /// <summary>A dictionary filled from the types it is asked about.</summary>
    public class ReflectionDictionary : XPDictionary
    {
    }

    public class XPClassInfo
    {
        private readonly List<XPMemberInfo> _members = new List<XPMemberInfo>();
        private readonly List<Attribute> _attributes = new List<Attribute>();

        internal XPClassInfo(XPDictionary dictionary, string name, Type classType, XPClassInfo baseClass)
        {
            Dictionary = dictionary;
            ClassName = name;
            ClassType = classType;
            BaseClass = baseClass;
        }

        public XPDictionary Dictionary { get; private set; }
        public string ClassName { get; private set; }
        public string FullName => ClassName;

        /// <summary>The .NET type of the objects (for runtime classes, the type of the base class).</summary>
        public Type ClassType { get; private set; }
        public XPClassInfo BaseClass { get; private set; }

        /// <summary>The table the objects are stored in.</summary>
        public string TableName => _attributes.OfType<PersistentAttribute>().Select(a => a.MapTo).FirstOrDefault(s => !string.IsNullOrEmpty(s)) ?? ClassName;

        /// <summary>The members, the base class's first.</summary>
        public IEnumerable<XPMemberInfo> Members => (BaseClass?.Members ?? Enumerable.Empty<XPMemberInfo>()).Concat(_members);
        public IEnumerable<XPMemberInfo> PersistentProperties => Members;
        public XPMemberInfo KeyProperty => Members.FirstOrDefault(m => m.IsKey);

        public void AddAttribute(Attribute attribute) => _attributes.Add(attribute);

        public XPMemberInfo CreateMember(string propertyName, Type propertyType, params Attribute[] attributes)
        {
            var mi = new XPMemberInfo(this, propertyName, propertyType);
            foreach (Attribute a in attributes) mi.AddAttribute(a);
            _members.Add(mi);
            return mi;
        }

        public XPMemberInfo FindMember(string memberName) => Members.FirstOrDefault(m => m.Name == memberName);

        public XPMemberInfo GetMember(string memberName)
        {
            XPMemberInfo mi = FindMember(memberName);
            if (mi == null) throw new InvalidOperationException("Member not found: " + memberName);
            return mi;
        }

        /// <summary>Makes an object of this class for the session.</summary>
        internal XPLiteObject CreateObject(Session session)
        {
            var ctor = ClassType.GetConstructor(new[] { typeof(Session), typeof(XPClassInfo) });
            if (ctor != null) return (XPLiteObject)ctor.Invoke(new object[] { session, this });
            var obj = (XPLiteObject)Activator.CreateInstance(ClassType, session);
            obj.SetClassInfo(this);
            return obj;
        }
    }

    public class XPMemberInfo
    {
        private readonly List<Attribute> _attributes = new List<Attribute>();

        internal XPMemberInfo(XPClassInfo owner, string name, Type memberType)
        {
            Owner = owner;
            Name = name;
            MemberType = memberType;
        }

        public XPClassInfo Owner { get; private set; }
        public string Name { get; private set; }
        public Type MemberType { get; private set; }
        public bool IsKey => _attributes.OfType<KeyAttribute>().Any();
        public bool IsAutoGenerate => _attributes.OfType<KeyAttribute>().Any(k => k.AutoGenerate);
        public bool IsReadOnly => _attributes.OfType<ReadOnlyAttribute>().Any(r => r.IsReadOnly);

        /// <summary>The column the member is stored in.</summary>
        public string MappingField => _attributes.OfType<PersistentAttribute>().Select(a => a.MapTo).FirstOrDefault(s => !string.IsNullOrEmpty(s)) ?? Name;

        public void AddAttribute(Attribute attribute) => _attributes.Add(attribute);

        public object GetValue(object theObject) => ((XPLiteObject)theObject).GetMemberValue(Name);
        public void SetValue(object theObject, object value) => ((XPLiteObject)theObject).SetMemberValue(Name, value);
    }
}
