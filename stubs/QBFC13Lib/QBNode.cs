// Stand-in for the QuickBooks SDK (QBFC13Lib) objects: one proxy answers for every request,
// response and value interface. Each object is an XML element; a property is the child element of
// its name, SetValue/GetValue its text, Append/GetAt/Count its children. Request objects create
// their elements on the first write; response objects read what the company engine put there and
// give null for an element that is absent.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml;
using System.Xml.Linq;

namespace QBFC13Lib
{
    internal sealed class QBNode : RealProxy
    {
        private readonly Type _type;
        private readonly QBNode _parent;
        private readonly string _name;
        private readonly bool _readOnly;
        private XElement _element;

        private QBNode(Type type, XElement element, QBNode parent, string name, bool readOnly) : base(type)
        {
            _type = type;
            _element = element;
            _parent = parent;
            _name = name;
            _readOnly = readOnly;
        }

        /// <summary>The object of the given interface over an element; null when the element is null.</summary>
        internal static object Wrap(Type type, XElement element, bool readOnly)
        {
            return element == null ? null : new QBNode(type, element, null, null, readOnly).GetTransparentProxy();
        }

        /// <summary>The element behind an object made here (the request handed to DoRequests).</summary>
        internal static XElement ElementOf(object proxy)
        {
            var node = RemotingServices.IsTransparentProxy(proxy) ? RemotingServices.GetRealProxy(proxy) as QBNode : null;
            if (node == null) throw new ArgumentException("The object was not made by this QBSessionManager.");
            return node.Materialize();
        }

        private XElement Materialize()
        {
            if (_element != null) return _element;
            var parent = _parent.Materialize();
            _element = parent.Element(_name);
            if (_element == null) parent.Add(_element = new XElement(_name));
            return _element;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            try
            {
                var result = Dispatch((MethodInfo)call.MethodBase, call.Args);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }

        private object Dispatch(MethodInfo method, object[] args)
        {
            var name = method.Name;
            var returnType = method.ReturnType;
            switch (name)
            {
                case "SetValue":
                    if (_readOnly) throw new InvalidOperationException("A response element cannot be changed.");
                    // A null value leaves the field out of the request, as if it was never set.
                    if (args[0] != null)
                        Materialize().Value = Format(args[0], _type == typeof(IQBDateType) || args.Length > 1 && (bool)args[1]);
                    return null;
                case "GetValue":
                    var element = _element ?? _parent?._element?.Element(_name);
                    if (element == null) throw new InvalidOperationException($"The field {_name} has no value.");
                    return Parse(element.Value, returnType);
                case "get_Count":
                    return _element?.Elements().Count() ?? 0;
                case "GetAt":
                    return Wrap(returnType, _element.Elements().ElementAt((int)args[0]), true);
                case "Append":
                    var item = new XElement(returnType.Name.Substring(1));
                    Materialize().Add(item);
                    return Wrap(returnType, item, false);
                case "Add":
                    // Lists of strings: ListIDList holds ListID elements, FullNameList FullName ones.
                    var list = Materialize();
                    list.Add(new XElement(list.Name.LocalName.Substring(0, list.Name.LocalName.Length - 4), args[0]));
                    return null;
                case "get_ortype":
                    // The OR choice is the one child element present; its name ends the enum value.
                    var chosen = _element.Elements().FirstOrDefault()?.Name.LocalName;
                    return Enum.Parse(returnType, Enum.GetNames(returnType).First(n => chosen != null && n.EndsWith(chosen)));
                case "ToXMLString":
                    // ToXMLString here returns only this element's own XML, without the XML
                    // declaration, the qbxml version instruction and the QBXML root that QBFC puts
                    // around a whole request.
                    return Materialize().ToString();
            }

            if (name.StartsWith("Append") && name.EndsWith("Rq"))
            {
                var request = new XElement(name.Substring("Append".Length));
                Materialize().Add(request);
                return Wrap(returnType, request, false);
            }
            if (name.StartsWith("get_") && returnType.IsInterface)
            {
                var property = name.Substring(4);
                if (_readOnly) return Wrap(returnType, _element.Element(property), true);
                return new QBNode(returnType, null, this, property, false).GetTransparentProxy();
            }
            if (name.StartsWith("set_") && !_readOnly)
            {
                Materialize().SetElementValue(name.Substring(4), Format(args[0], false));
                return null;
            }
            if (name.StartsWith("get_"))
            {
                var value = _element?.Element(name.Substring(4));
                return value == null ? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null) : Parse(value.Value, returnType);
            }
            // Any member not handled above throws NotSupportedException in this stub, where QBFC
            // implements every member of its interfaces.
            throw new NotSupportedException($"{_type.Name}.{name} is not supported by the QBFC13Lib stand-in.");
        }

        internal static string Format(object value, bool dateOnly)
        {
            switch (value)
            {
                case DateTime date:
                    return dateOnly ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : XmlConvert.ToString(date, XmlDateTimeSerializationMode.RoundtripKind);
                case double number:
                    return number.ToString("R", CultureInfo.InvariantCulture);
                case bool flag:
                    return XmlConvert.ToString(flag);
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        internal static object Parse(string text, Type type)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(DateTime))
                return text.Length == 10
                    ? DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture)
                    : XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            if (type == typeof(bool)) return XmlConvert.ToBoolean(text);
            if (type.IsEnum) return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
