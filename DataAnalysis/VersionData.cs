/*
 * Wraps one AllDataBase frame and derives text from it on demand: DevVersion from the first two
 * bytes of DataUse and Qdqxh from the third byte of SourseAdd. Both are worked out again on every
 * get.
 */
using System.Collections.Generic;
using DataModel;
using DataModel.UseDataStr;

namespace DataAnalysis
{
     public class VersionData
    {
         public VersionData(AllDataBase gModel)
         {
             _getDataModel = gModel;
         }

         private AllDataBase _getDataModel;
         public AllDataBase GetDataModel
         {
             get { return _getDataModel; }
         }

         private string _devVersion = "";

         public string DevVersion
         {
             get
             {
                 try
                 {
                     List<byte> buf = _getDataModel.DataUse;
                     //两位join
                     int iver = 0;
                     // High byte first; only values 0 to 999 fit the three-digit format, and
                     // anything longer is reported as "错误".
                     iver = (buf[0] << 8) + buf[1];
                     //判断长度，
                      if (iver.ToString().Length > 3)
                      {
                          _devVersion = "错误";                          
                      }
                      else
                      {
                          // The value is padded to three digits, then a dot goes after each of the
                          // first two: 123 becomes "1.23" and then "1.2.3", and 5 becomes "0.0.5".
                          _devVersion = iver.ToString().PadLeft(3, '0').Insert(1, ".");
                          _devVersion = _devVersion.Insert(3, ".");
                      }
                 }
                 catch
                 {
                     _devVersion = "错误";                     
                 }
                 return _devVersion;
             }
         }

         string _qdqxh = "";

         public string Qdqxh
         {
             get
             {
                 // Six codes map to fixed model strings. Any other code leaves _qdqxh as it was,
                 // so the last matched or set value is returned, which starts as an empty string.
                 // There is no catch here, so an index error on SourseAdd propagates to the
                 // caller.
                 switch (_getDataModel.SourseAdd[2])
                 {
                     case 0x01:
                         _qdqxh = "SS86D";
                         break;
                     case 0x02:
                         _qdqxh = "SS57D";
                         break;
                     case 0x11:
                         _qdqxh = "SD54N";
                         break;
                     case 0x12:
                         _qdqxh = "SD860";
                         break;
                     case 0x13:
                         _qdqxh = "SD542";
                         break;
                     case 0x03:
                         _qdqxh = "SS2208D";
                         break;
                    default:
                         break;
                 }                 
                 return _qdqxh;
             }
             set { _qdqxh = value; }
         }
     }

    
}
