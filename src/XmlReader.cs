/*
 * ReadExcel reads an .xlsx workbook from a file path into a DataSet with the Excel data reader,
 * and LoadStudentQuality returns null.
 */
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
        // The file is opened read-only and shared for reading, and the stream is closed when the
        // using block ends, after AsDataSet has read it.
        using (FileStream stream = File.Open(path,FileMode.Open,FileAccess.Read,FileShare.Read))
        {
            IExcelDataReader mExcelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);
            return mExcelReader.AsDataSet();
        }
    }
    public List<StudentQuality> LoadStudentQuality()
    {

        return null;

    }
}
