/*
 * Models an asset-bundle list for XmlSerializer: each ABBase entry stores a path, CRC, bundle
 * name, asset name and dependency names as XML attributes, and the empty constructors give the
 * serializer the parameterless constructors it needs.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
[System.Serializable]
public class AssetBundleConfig
{
    public AssetBundleConfig()
    {
    }
    [XmlElement("ABList")] 
	public List<ABBase> ABList { get; set; }
}
[System.Serializable]
public class ABBase
{
    public ABBase()
    {
    }
    [XmlAttribute("Path")]
    public string Path { get; set; }
    [XmlAttribute("Crc")]
    public uint Crc { get; set; }
    [XmlAttribute("ABName")]
    public string ABName { get; set; }
    [XmlAttribute("AssetName")]
    public string AssetName { get; set; }
    [XmlAttribute("ABDependce")] 
	public List<string> ABDependce { get; set; }
}
