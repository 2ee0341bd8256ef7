/*
 * Reads text out of stored documents. GetZFWS looks up a ZFWS by name and DocID and returns its
 * raw WSNR. GetZFWSContent decodes such Base64 XML content into plain text. GetDataByKey uses that
 * decoded text to look for place keywords. Mappers call the last two with the WFSS field.
 */
using BRIRATEC;
using NYZFModel;
using System;
using System.IO;
using DCSoft.Writer.Controls;
namespace ZJANXXTSObject
{
    public class GetDataFromZFWSByKey
    {
        public static string GetZFWS(string wsmc, string docid)
        {
            // If the lookup returns null, the method returns "" instead of throwing.
            ZFWS obj = NHDBHelper.GetObjectByPropertyName<ZFWS>("WSMC", wsmc, "DocID", docid);
            if (obj != null)
            {
                return obj.WSNR;
            }
            return "";
        }
        /// <summary>
        /// 立案审批表案件地对象
        /// </summary>
        public static string GetDataByKey(string wsnr, string key)
        {
            // The keywords are tested in a fixed order and joined with commas, so the output order
            // follows this code and not the order in the text. Text containing "仓库" and "门店" gives
            // "门店,仓库". Text containing "成本仓库" also contains "仓库", so it gives "仓库,成本仓库".
            string str = "";
            if (!string.IsNullOrEmpty(wsnr))
            {
                // A non-empty wsnr must be valid Base64, or Convert.FromBase64String throws.
                string strWs = GetZFWSContent(wsnr);
                if (strWs.Contains("基地"))
                {
                    if (str == "")
                    {
                        str = "基地";
                    }
                    else
                    {
                        str = str + ",基地";
                    }
                }
                if (strWs.Contains("经营部"))
                {
                    if (str == "")
                    {
                        str = "经营部";
                    }
                    else
                    {
                        str = str + ",经营部";
                    }
                }
                if (strWs.Contains("门市部"))
                {
                    if (str == "")
                    {
                        str = "门市部";
                    }
                    else
                    {
                        str = str + ",门市部";
                    }
                }

                if (strWs.Contains("门店"))
                {
                    if (str == "")
                    {
                        str = "门店";
                    }
                    else
                    {
                        str = str + ",门店";
                    }
                }
                if (strWs.Contains("仓库"))
                {
                    if (str == "")
                    {
                        str = "仓库";
                    }
                    else
                    {
                        str = str + ",仓库";
                    }
                }
                if (strWs.Contains("办公室"))
                {
                    if (str == "")
                    {
                        str = "办公室";
                    }
                    else
                    {
                        str = str + ",办公室";
                    }
                }
                if (strWs.Contains("生产车间"))
                {
                    if (str == "")
                    {
                        str = "生产车间";
                    }
                    else
                    {
                        str = str + ",生产车间";
                    }
                }
                if (strWs.Contains("成本仓库"))
                {
                    if (str == "")
                    {
                        str = "成本仓库";
                    }
                    else
                    {
                        str = str + ",成本仓库";
                    }
                }
                if (strWs.Contains("原料车间"))
                {
                    if (str == "")
                    {
                        str = "原料车间";
                    }
                    else
                    {
                        str = str + ",原料车间";
                    }
                }
                // When no keyword matches, or when wsnr is empty, the result is "门市部", so it is
                // never empty.
                return str == "" ? "门市部" : str;
            }
            else
            {
                return "门市部";
            }
        }
        /// <summary>
        /// Decodes the Base64 string into a stream, loads it into a WriterControl in "xml" format
        /// and returns the control's Text. The using block disposes the control afterwards. Null or
        /// empty input returns "".
        /// </summary>
        public static string GetZFWSContent(string wsnr)
        {
            string temStr = "";
            if (!string.IsNullOrEmpty(wsnr))
            {
                using (WriterControl w = new WriterControl())
                {
                    w.LoadDocument(new MemoryStream(Convert.FromBase64String(wsnr)), "xml");
                    temStr = w.Text;
                }
            }
            return temStr;
        }
    }

}
