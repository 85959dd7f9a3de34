/*
 * Plain data for one student state: level, name, description, colour and an XML node.
 */
using System.Xml;

public class StudentStat
{
    public StatType statType;
    public StatName StatName;
    public string Descript;
    public StatColor statColor;
    public XmlNode StudentWordNode;
}
