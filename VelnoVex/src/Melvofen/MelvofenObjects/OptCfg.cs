/*
 * OptCfgBundle gathers one background OptCfgImgs record with its image bytes, a list of text
 * records, and area records each paired with line points, and Upload posts them through OData in
 * that order. Each area record is posted before its points, so the RID it returns can be written
 * into those points first. Any exception stops the upload and returns false, and posts already
 * made are not undone.
 */
using System;
using System.Collections.Generic;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptCfgBundle
    {
        public OptCfgImgs Data = null;

        public byte[] binaryImage = null;

        public List<OptCfgImgs> Text = new List<OptCfgImgs>();

        public Dictionary<OptCfgImgs, List<OptCfgLinePts>> AreaDictionary = new Dictionary<OptCfgImgs, List<OptCfgLinePts>>();

        public OptCfgBundle(OptCfgImgs data)
        {
            Data = data;
        }


        public bool Upload(OData oData)
        {

            try
            {
                //OptCfgImg (BG Image) Upload
                int runRID = oData.PostOptCfgImgs(Data, binaryImage);


                //Label upload (Text)
                oData.PostOptCfgImgs(Text);
                

                //Area mapping (Line Pts)
                foreach (var d in AreaDictionary.Keys)
                {
                    // runRID is reused here, so each area's own returned RID, not the
                    // background's, is stamped into its points.
                    runRID = oData.PostOptCfgImgs(d, null);
                    List<OptCfgLinePts> linePts = AreaDictionary[d];
                    foreach (var ptsx in linePts)
                        ptsx.OptCfgImgRID = runRID;
                    oData.PostOptLinePts(linePts);
                }       

            }
            catch (Exception)
            {
                return false;             
            }

            return true;
        }
    }


    public class OptCfgLinePts
    {
        public int OptCfgImgRID { get; set; }

        public string Name
        {
            get { return "Pt"; }
        }

        public decimal X { get; set; }

        public decimal Y { get; set; }

        public string Status
        {
            get { return "New"; }
        }
    }
}
