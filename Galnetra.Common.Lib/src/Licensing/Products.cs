/*
 * Lists licensed products as an enum, each member carrying an explicit numeric code plus a
 * human-readable name attached through the StringValue attribute; the codes are neither ordered
 * nor contiguous.
 */
using Galnetra.Common.Lib.Strings;

namespace Galnetra.Common.Lib.Licensing
{
    /// <summary>
    /// Every value is assigned explicitly, so members can be moved or added without shifting
    /// others, but casting an unlisted integer still yields an unnamed Products value.
    /// </summary>
    public enum Products
    {
        [StringValue("Payments")]
        PAYMENTS = 30929,
         [StringValue("BPM Processors")]
        BPMPROCESSORS = 6390,
        [StringValue("BPM Designer")]
        BPMDESIGNER = 6409,
        [StringValue("BPM - Bid Process")]
        BPMBIDPROCESS = 6632,
        [StringValue("BPM - VPO Process")]
        BPMVPOPROCESS = 6633,
        [StringValue("GALNETRA.NET SDK")]
        BMTNETSDK = 6955,
        [StringValue("Trade Portal")]
        TRADEPORTAL = 4210,


        [StringValue("Sales Center Integration")]
        SALESCENTERINTEGRATION = 408,

        [StringValue("Sales Center Integration for Builder1440")]
        SALESCENTERINTEGRATION1440 = 668,

        [StringValue("Server License (Production)")]
        SERVERLICENSEPRODUCTION = 611,

        [StringValue("Estimating Integration")]
        ESTIMATINGINTEGRATION = 407,

        [StringValue("Accounting Integration")]
        ACCOUNTINGINTEGRATION = 406,

        [StringValue("Purchasing")]
        PURCHASING = 139,
        [StringValue("Model Manager")]
        MODELMANAGER = 140,
        [StringValue("Wireless Workflow for PDA")]
        WIRELESSWORKFLOW = 145,
        [StringValue("Sales Pricing")]
        SALESPRICING = 136,
        [StringValue("Scheduling")]
        SCHEDULING = 138,
        [StringValue("Mobile Scheduling")]
        MOBILESCHEDULING = 30932,
        /// <summary>
        /// 5880570 is well within the default int range, so the enum needs no wider underlying
        /// type.
        /// </summary>
        [StringValue("Superintendent Portal")]
        SUPERINTENDENTPORTAL = 5880570
    }
}
