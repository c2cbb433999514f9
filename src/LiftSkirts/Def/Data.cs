/*
 * Loads stage layouts from Def/StageData.xml on first access and caches them in a static list.
 * Each stage element becomes a StageData whose list holds one Data per yu child, with a type
 * parsed by name and x, y coordinates read as doubles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Resources;
using System.Xml;
using System.Xml.Linq;

namespace LiftSkirts.Def
{
    public class Data
    {
        public YukkuriType type;
        public double x;
        public double y;
    }

    public class StageData
    {

        /// <summary>
        /// Public, so it can be read directly, but it stays null until the Stagedatas getter has
        /// run once.
        /// </summary>
        public static List<StageData> stagedatas;

        public List<Data> data;

        public static List<StageData> Stagedatas
        {
            get 
            {
                // The first read parses the file, and later reads return that same cached list.
                if (stagedatas == null) init();
                return stagedatas;
            }        
        }

        private static void init()
        {
            // リソースを読み込む
            // Load data file.
            using (XmlReader reader =
                System.Xml.XmlReader.Create("Def/StageData.xml"))
            {
                XElement elem = XElement.Load(reader);
                IEnumerable<StageData> list = from el in elem.Elements("stage")
                                            select new StageData
                                            {
                                                data = (from datas in el.Elements("yu")
                                                        select new Data
                                                        {
                                                            // Enum.Parse with ignoreCase true accepts any letter
                                                            // case of a member name, but an unknown or missing
                                                            // name throws, and the explicit double casts throw
                                                            // when x or y is missing.
                                                            type = (YukkuriType)Enum.Parse(typeof(YukkuriType), (string)datas.Attribute("type"), true),
                                                            x = (double)datas.Attribute("x"),
                                                            y = (double)datas.Attribute("y"),
                                                        }).ToList()
                                            };

                // ToList runs the deferred query now, so parse errors surface during loading and
                // later reads reuse the built objects instead of parsing again.
                stagedatas = list.ToList();
            }


        }
    }


}
