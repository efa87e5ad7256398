namespace PELDEBEX.ServerCluster.Module
{
   using System;


   /// <summary>
   /// A plain record with no data contract or equality overrides, so it compares by reference; it
   /// adds EntryId and ModifiedOn, which JalneLixInvoice lacks.
   /// </summary>
   public class JalneLixPayInvoice
   {
      #region Properties
      public int EntryId { get; set; }
      
      public Guid ContactId { get; set; }
      
      public string InvoiceType { get; set; }
      
      public string InvoiceNumber { get; set; }

      public string EmailAddress { get; set; }
      
      public DateTime Date { get; set; }
      
      public DateTime ModifiedOn { get; set; }
      
      public decimal Tax { get; set; }
      
      public decimal Total { get; set; }
      
      public string Currency { get; set; }
      
      public bool IsRecurrence { get; set; }
      #endregion
   }
}
