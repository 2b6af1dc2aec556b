using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SelroVoLib
{
  /// <summary>
  /// An object with a name, kept in a shared collection.
  /// </summary>
  public interface ISharedObject
  {
    string Name { get; set; }
    XElement ToXml();
    void FromXml(XElement element);
  }

  /// <summary>
  /// A named list of objects kept in the settings file.
  /// </summary>
  public class SharedCollection<T> : ISharedCollection where T : ISharedObject, new()
  {
    private List<T> items = new List<T>();

    public SharedCollection(string elementName)
    {
      ElementName = elementName;
    }

    public string ElementName { get; private set; }

    public List<string> NameList()
    {
      return items.Select(i => i.Name).ToList();
    }

    public List<T> ObjectList()
    {
      return items.ToList();
    }

    /// <summary>
    /// The object of that name, or the default (null) when there is none.
    /// </summary>
    public T Find(string name)
    {
      return items.FirstOrDefault(i => i.Name == name);
    }

    public void Add(T item)
    {
      items.Add(item);
    }

    public void Remove(T item)
    {
      items.Remove(item);
    }

    public void Clear()
    {
      items.Clear();
    }

    public XElement ToXml()
    {
      return new XElement(ElementName, items.Select(i => i.ToXml()));
    }

    public void FromXml(XElement element)
    {
      foreach (XElement child in element.Elements())
      {
        var item = new T();
        item.FromXml(child);
        items.Add(item);
      }
    }
  }
}
