// 替身（stand-in）：DCSoft Writer 是商业文书编辑控件，无法获得。这里只提供本程序用到的
// LoadDocument(Stream, "xml")、Text 与 Dispose：读入 XML 文书，Text 为其全部文字内容。
using System;
using System.IO;
using System.Xml.Linq;

namespace DCSoft.Writer.Controls
{
    /// <summary>
    /// 文书编辑控件
    /// </summary>
    public class WriterControl : IDisposable
    {
        /// <summary>
        /// 文书的文字内容
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 加载文书
        /// </summary>
        /// <param name="stream">文书数据流</param>
        /// <param name="format">文书格式（xml）</param>
        public void LoadDocument(Stream stream, string format)
        {
            Text = XDocument.Load(stream).Root.Value;
        }

        /// <summary>
        /// 释放控件（替身不持有资源）
        /// </summary>
        public void Dispose()
        {
        }
    }
}
