using UnityEngine;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using Excel;
using System.Data;

public class XmlReader 
{
    private DataSet ReadExcel(string path)
    {
        IExcelDataReader mExcelReader = ExcelReaderFactory.CreateOpenXmlReader(File.Open(path,FileMode.Open,FileAccess.Read,FileShare.Read));
        return mExcelReader.AsDataSet();
    }
    public List<StudentQuality> LoadStudentQuality()
    {

        return null;

    }
}
