/*
 * Reads an updater's XML configuration once at construction and serves its values through
 * read-only properties. The constructor fills the module, history and main-app text and an ordered
 * list of download URLs from the children of the "update" root, and any load or parse failure
 * surfaces as one generic exception. The indexer picks a URL by position, clamping the index so
 * callers can step to another address after a failed download.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace update
{
    public class Settings
    {
        private string _CurDir;
        private string _Module;
        private string _History;
        private string _MainApp;
        private List<string> _Address;

        /// <summary>
        /// 配置文件对象初始化
        /// </summary>
        /// <param name="filename">文件路径(含文件名和目录名)</param>
        /// <exception cref="System.Exception">配置文件不存在或损坏</exception>
        public Settings(string filename)
        {
            _CurDir = filename.Substring(0, filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            _Module = string.Empty;
            _History = string.Empty;
            _MainApp = string.Empty;
            _Address = new List<string>();

            // 文件不存在 -> 退出
            if (!System.IO.File.Exists(filename))
                throw new System.Exception("配置文件丢失，请重新安装程序！");

            // 将配置文件加载到XmlDocument
            XmlDocument _xmldoc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched.
            _xmldoc.XmlResolver = null;
            try
            {
                _xmldoc.Load(filename);
                // A missing "update" root makes _node null, and the resulting exception is turned
                // into the generic error below.
                XmlNode _node = _xmldoc.SelectSingleNode("update");
                XmlNodeList _nodelist = _node.ChildNodes;
                foreach (XmlNode _xn in _nodelist)
                {
                    // Comments are skipped; any other child must be an element, else this cast
                    // fails and rejects the whole file.
                    if (_xn is XmlComment)
                        continue;
                    XmlElement _xe = (XmlElement)_xn;
                    // Names are compared exactly; a repeated element overwrites the earlier value,
                    // so the last one wins.
                    if (_xe.Name == "module")
                        _Module = _xe.InnerText;
                    if (_xe.Name == "history")
                        _History = _xe.InnerText;
                    if (_xe.Name == "address")
                    {
                        XmlNodeList _xnlAddress = _xe.ChildNodes;
                        foreach (XmlNode _xnAddress in _xnlAddress)
                        {
                            if (_xnAddress is XmlComment)
                                continue;
                            XmlElement _xeAddress = (XmlElement)_xnAddress;
                            // An address element lacking url adds an empty string rather than
                            // being skipped.
                            _Address.Add(_xeAddress.GetAttribute("url"));
                        }
                    }
                    if (_xe.Name == "mainapp")
                        _MainApp = _xe.InnerText;
                }
            }
            catch
            {
                // The original exception is discarded; callers only see this message.
                throw new System.Exception("配置文件错误，请重新安装程序！");
            }
        }

        /// <summary>
        /// 获取下载地址(当下载失败时可更换下载地址)
        /// </summary>
        /// <param name="index">下标</param>
        /// <returns>下载地址</returns>
        private string GetAddress(int index)
        {
            if (index < 0)
                index = 0;
            // Clamp example: with two addresses, -3 becomes 0 and 5 becomes 1; with none, index
            // becomes -1 and the lookup throws.
            if (index >= _Address.Count)
                index = _Address.Count - 1;
            return _Address[index];
        }

        /// <summary>
        /// 当前目录
        /// </summary>
        public string CurDir
        {
            get
            {
                return _CurDir;
            }
        }

        /// <summary>
        /// 主程序名称
        /// </summary>
        public string MainApp
        {
            get
            {
                return _MainApp;
            }
        }

        /// <summary>
        /// 模块名称
        /// </summary>
        public string Module
        {
            get
            {
                return _Module;
            }
        }

        /// <summary>
        /// 更新文件列表
        /// </summary>
        public string History
        {
            get
            {
                return _History;
            }
        }

        /// <summary>
        /// 获取下载地址(当下载失败时可更换下载地址)
        /// </summary>
        /// <param name="index">下标</param>
        /// <returns>下载地址</returns>
        public string this[int index]
        {
            get
            {
                return GetAddress(index);
            }
        }
    }
}
