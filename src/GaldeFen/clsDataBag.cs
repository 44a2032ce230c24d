using System;
using System.Collections.Generic;
using System.Xml;

namespace GaldeFen
{
    [Serializable()]
    internal sealed class clsDataBag
    {
        Debugging objDebugging = Debugging.GetInstance;       

        private int intSize;                                
        private String[] arrXMLChannelData;
        private String strXMLParameterData;



        internal int ChannelCount
        {
            get { return this.intSize; }

            set
            {
                this.intSize = value;

                // Growing keeps the existing channel XML at the same indexes, with the new slots
                // left null; shrinking keeps the XML of the remaining channels.
                if (value > 0)
                {
                    String[] arrTemp = new String[0];
                    if(arrXMLChannelData != null)
                        arrTemp = (String[])arrXMLChannelData.Clone();                    

                    this.arrXMLChannelData = new String[value];  // Für alle Channels ist ein XMLDocument vorgesehen

                    // wenn der Wert kleiner ist als die Länge, dann wurden Channels gelöscht
                    if (value >= arrTemp.GetLength(0))
                        arrTemp.CopyTo(this.arrXMLChannelData, 0);
                    else
                    {
                        Array.Copy(arrTemp, this.arrXMLChannelData, value);
                        objDebugging.TraceMessage(DRAVEVIO.DTM500.Library.TraceLvl.TRC_ERROR, "clsDataBag:  ChannelCount - Array dimension is not equal");
                    }
                }
                else
                {
                    // Zero or a negative count leaves an empty array, so every later Set traces an
                    // invalid index.
                    this.arrXMLChannelData = new String[0];
                }

                
            }
        
        }


        internal XmlDocument XMLParameterData
        {
            get 
            {                
                // With no stored XML, an empty XmlDocument is returned rather than null.
                XmlDocument tempXmlDoc = new XmlDocument();

                if(!String.IsNullOrEmpty(this.strXMLParameterData))
                    tempXmlDoc.LoadXml(this.strXMLParameterData);
                return tempXmlDoc;
            }
            set { this.strXMLParameterData = value.OuterXml; }
        }
             

 
        internal XmlDocument Get_XMLChannelData(int Index)  
        {
            XmlDocument tempXmlDoc = new XmlDocument();

            // An out-of-range index or an empty slot gives an empty XmlDocument and traces
            // nothing.
            if (Index >= 0 && Index < this.arrXMLChannelData.Length && !String.IsNullOrEmpty(this.arrXMLChannelData[Index]))
                tempXmlDoc.LoadXml(this.arrXMLChannelData[Index]);

            return tempXmlDoc;
        }


 
        internal void Set_XMLChannelData(int Index, XmlDocument XmlDoc)
        {
            //Wert kopieren damit NET diesen serializiert.
            //Achtung: Tiefkopie und Serialisierung geht laut .NET Doku nur bsi zu einer Array-Tiefe von 100, das sollte aber dennoch ausreichen
            if (this.intSize > Index && Index >= 0)
            {
                // Only the XML text is kept, so the bag can be serialized; later edits to XmlDoc
                // do not reach the stored copy.
                this.arrXMLChannelData[Index] = XmlDoc.OuterXml;
            }
            else
            {
                this.objDebugging.TraceMessage(DRAVEVIO.DTM500.Library.TraceLvl.TRC_ERROR, "clsDataBag.ChannelData (let): Invalid index");
            }
        }
    } //eoc
} //eon
