/*
 * Converts invoices and estimates in both directions between the internal InvoiceBase model and
 * the flat WordPressInvoice shape. The two sync overrides at the end pass their work to the public
 * conversion methods. Each conversion either fills an existing target in place or builds a new
 * one. Users are mapped through the user pair service and payments through the payment converter,
 * and an unmapped user or a null converted payment throws ApplicationException. Lookup lists for
 * taxes, statuses, currencies, terms and discounts are loaded on first use and cached in fields
 * until Initialize clears them, so reference data changed since the last load is seen only after
 * Initialize runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress {
    /// <summary>
    /// Plugs invoice conversion into the generic sync convert service, with long as the external
    /// key type. Each instance keeps its own lookup caches, so its lifetime decides how long cached
    /// reference data lives.
    /// </summary>
    public class
        WordPressInvoiceConvertService : SyncEntityConvertService<long, InvoiceBase, WordPressInvoice>,
        IWordPressInvoiceConvertService {
        private static readonly ILogger logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IWordPressUserPairService _wordPressUserPairService;
        private readonly IWordPressInvoicePaymentConverter _wordPressInvoicePaymentConverter;
        private readonly ITaxService _taxService;
        private readonly IInvoiceStatusService _invoiceStatusService;
        private readonly ICurrencyService _currencyService;
        private readonly IInvoiceTermService _invoiceTermService;
        private readonly IInvoiceDiscountService _invoiceDiscountService;
        private readonly IDateTime _datetime;
        /// <summary>
        /// Each cache stays null until the matching property below first reads it, and Initialize
        /// sets it back to null.
        /// </summary>
        private IList<Tax> _taxes;
        private IList<InvoiceStatus> _invoiceStates;
        private IList<Currency> _currencies;
        private IList<InvoiceTerm> _terms;
        private IList<InvoiceDiscount> _discounts;
        
        public WordPressInvoiceConvertService(
            IWordPressUserPairService wordPressUserPairService,
            IWordPressInvoicePaymentConverter wordPressInvoicePaymentConverter,
            IInvoiceStatusService  invoiceStatusService,
            ICurrencyService  currencyService,
            IInvoiceTermService invoiceTermService,
            IInvoiceDiscountService invoiceDiscountService,
            ITaxService taxService,IDateTime datetime) {
            this._wordPressUserPairService = wordPressUserPairService;
            this._wordPressInvoicePaymentConverter = wordPressInvoicePaymentConverter;
            this._invoiceStatusService = invoiceStatusService;
            this._currencyService = currencyService;
            this._invoiceTermService = invoiceTermService;
            this._invoiceDiscountService = invoiceDiscountService;
            this._taxService = taxService;
            this._datetime = datetime;
        }

        /// <summary>
        /// Loads every tax once with a default PageSortFilter and keeps the returned Data list. If
        /// Data comes back null, the field stays null, so the load is repeated on the next read.
        /// </summary>
        private IList<Tax> Taxes => _taxes ?? (_taxes = _taxService.LoadAll(new PageSortFilter()).Data);

        private IList<InvoiceStatus> InvoiceStates => _invoiceStates ?? (_invoiceStates = _invoiceStatusService.LoadAll(new PageSortFilter()).Data);

        private IList<Currency> Currencies => _currencies ?? (_currencies = _currencyService.LoadAll(new PageSortFilter()).Data);

        private IList<InvoiceTerm> Terms => _terms ?? (_terms = _invoiceTermService.LoadAll(new PageSortFilter()).Data);

        private IList<InvoiceDiscount> Discounts => _discounts ?? (_discounts = _invoiceDiscountService.LoadAll(new PageSortFilter()).Data);

        /// <summary>
        /// Formats the converter's class name with the invoice type and number for error logs. A
        /// null invoice gives only the class name.
        /// </summary>
        private string GetDebugString(InvoiceBase a) {
            return a == null ? GetType().Name : $"{GetType().Name}[{a.Type},{a.InvoiceNumber}]";
        }

        /// <summary>
        /// Same format from the WordPress side, for example
        /// "WordPressInvoiceConvertService[Invoice,1001]" for an invoice numbered 1001.
        /// </summary>
        private string GetDebugString(WordPressInvoice a) {
            return a == null ? GetType().Name : $"{GetType().Name}[{a.Type},{a.InvoiceNumber}]";
        }

        /// <summary>
        /// Builds or updates the WordPress copy of an internal invoice. When a target is passed in,
        /// its CreatedBy, Type and CreatedOn are kept and every other mapped field is overwritten.
        /// </summary>
        public WordPressInvoice ConvertInvoiceToWordPressInvoice(InvoiceBase invoiceBase,
            WordPressInvoice wordPressInvoice = null) {
            if (invoiceBase == null) {
                throw new ApplicationException(nameof(InvoiceBase) + " can not be null.");
            }

            var createdBy = _wordPressUserPairService.GetWordPressUserName(invoiceBase.CreatedBy);
            var modifiedBy = _wordPressUserPairService.GetWordPressUserName(invoiceBase.ModifiedBy);
            // Both users are checked before anything is written, so a failed user mapping leaves a
            // passed-in target unchanged.
            if (string.IsNullOrWhiteSpace(createdBy) || string.IsNullOrWhiteSpace(modifiedBy)) {
                var message =
                    "User can not be null or whitespace.";
                logger.LogError("Can not convert to {WordPressInvoice}.{DebugString} Error: {Message}",nameof(WordPressInvoice),GetDebugString(invoiceBase),
                    message);                
                throw new ApplicationException(message);
            }

            if (wordPressInvoice == null) {
                // The type is converted through its name string, so the internal and WordPress
                // invoice type enums are matched by member name.
                wordPressInvoice = new WordPressInvoice {
                    CreatedBy = createdBy,
                    Type = invoiceBase.Type.ToString().ParseEnum<WordPressInvoiceType>(),
                    CreatedOn = invoiceBase.CreatedOn
                };
            }

            // A removed invoice is sent with Trash status. The reverse conversion turns Trash back
            // into IsRemoved.
            wordPressInvoice.Status = invoiceBase.IsRemoved ? WordPressStatus.Trash : WordPressStatus.Active;
            wordPressInvoice.Date = invoiceBase.Date;
            wordPressInvoice.InvoiceNumber = invoiceBase.InvoiceNumber;
            wordPressInvoice.PurchaseOrderNumber = invoiceBase.PurchaseOrderNumber;
            wordPressInvoice.Prefix = invoiceBase.Prefix;
            wordPressInvoice.FirstName = invoiceBase.FirstName;
            wordPressInvoice.MiddleName = invoiceBase.MiddleName;
            wordPressInvoice.LastName = invoiceBase.LastName;
            wordPressInvoice.CompanyName = invoiceBase.CompanyName;
            wordPressInvoice.Date = invoiceBase.Date;
            wordPressInvoice.DueDate = invoiceBase.DueDate;
            wordPressInvoice.SubTotal = invoiceBase.SubTotal;
            wordPressInvoice.Shipping = invoiceBase.Shipping;
            wordPressInvoice.Total = invoiceBase.Total;
            wordPressInvoice.Balance = invoiceBase.Balance;
            wordPressInvoice.PreviousBalance = invoiceBase.PreviousBalance;
            wordPressInvoice.EmailAddress = invoiceBase.EmailAddress;
            wordPressInvoice.Website = invoiceBase.Website;
            wordPressInvoice.DeliveryStartTime = invoiceBase.DeliveryStartTime;
            wordPressInvoice.DeliveryEndTime = invoiceBase.DeliveryEndTime;
            wordPressInvoice.Comment = invoiceBase.Comment;
            // Currency and status are sent as their code and name strings. The reverse conversion
            // looks these strings up again in the cached lists.
            wordPressInvoice.Currency = invoiceBase.Currency.Code;
            wordPressInvoice.InvoiceStatus = invoiceBase.Status.Name;
            wordPressInvoice.TaxAmount = invoiceBase.Tax;
            // Only the first tax's rate is sent. With no taxes, TaxRate keeps whatever value the
            // target already held.
            if (invoiceBase.Taxes.Count > 0) {
                wordPressInvoice.TaxRate = invoiceBase.Taxes[0].Tax.Rate;
            }

            // Items are rebuilt on every call, so the items of a reused target are replaced rather
            // than merged. Only description, name, unit price and quantity are carried over.
            wordPressInvoice.Items = new List<WordPressInvoiceItem>();
            foreach (var orginalInvoiceItem in invoiceBase.Items) {
                var wordPressInvoiceItem = new WordPressInvoiceItem {
                    Description = orginalInvoiceItem.Description,
                    Name = orginalInvoiceItem.Name,
                    UnitPrice = orginalInvoiceItem.UnitPrice,
                    Quantity = orginalInvoiceItem.Quantity
                };
                wordPressInvoice.Items.Add(wordPressInvoiceItem);
            }

            // Only a value-type discount sends its value as DiscountRate. Any other type leaves
            // the target's DiscountRate as it was.
            if (invoiceBase.Discount.Type == InvoiceDiscountType.Value) {
                wordPressInvoice.DiscountRate = invoiceBase.Discount.Value;
            }

            wordPressInvoice.BillingAddressStreet1 = invoiceBase.BillingAddress.Street1;
            wordPressInvoice.BillingAddressStreet2 = invoiceBase.BillingAddress.Street2;
            wordPressInvoice.BillingAddressStreet3 = invoiceBase.BillingAddress.Street3;
            wordPressInvoice.BillingAddressStreet4 = invoiceBase.BillingAddress.Street4;
            wordPressInvoice.BillingAddressCity = invoiceBase.BillingAddress.City;
            wordPressInvoice.BillingAddressRegion = invoiceBase.BillingAddress.Region;
            wordPressInvoice.BillingAddressZip = invoiceBase.BillingAddress.Zip;
            wordPressInvoice.BillingAddressCountry = invoiceBase.BillingAddress.Country;
            wordPressInvoice.ShippingAddressStreet1 = invoiceBase.ShippingAddress.Street1;
            wordPressInvoice.ShippingAddressStreet2 = invoiceBase.ShippingAddress.Street2;
            wordPressInvoice.ShippingAddressStreet3 = invoiceBase.ShippingAddress.Street3;
            wordPressInvoice.ShippingAddressStreet4 = invoiceBase.ShippingAddress.Street4;
            wordPressInvoice.ShippingAddressCity = invoiceBase.ShippingAddress.City;
            wordPressInvoice.ShippingAddressRegion = invoiceBase.ShippingAddress.Region;
            wordPressInvoice.ShippingAddressZip = invoiceBase.ShippingAddress.Zip;
            wordPressInvoice.ShippingAddressCountry = invoiceBase.ShippingAddress.Country;
            // Payments are replaced, and each one is converted with the WordPress invoice being
            // built as its parent. A null result throws after the other fields have already been
            // written to the target.
            wordPressInvoice.Payments = new List<WordPressInvoicePayment>();  
            if (invoiceBase.Payments != null) {
               
                foreach (var orginalInvoicePayment in invoiceBase.Payments) {                    
                    var wordPressInvoicePayment = _wordPressInvoicePaymentConverter.ConvertJalneLixToWordPress(
                        orginalInvoicePayment, wordPressInvoice);                    
                    if (wordPressInvoicePayment == null) {
                        var message =
                            nameof(WordPressInvoicePayment) + " of " + invoiceBase.InvoiceNumber +
                            " is null and can not be converted.";
                        logger.LogError("{Message}",
                            message);                           
                            throw new ApplicationException(message);
                    }
            
                    wordPressInvoice.Payments.Add(wordPressInvoicePayment);
                }
            }

            // ModifiedBy and ModifiedOn come from the source invoice, but Timestamp is the current
            // UTC time. The reverse conversion uses that Timestamp as CreatedOn when it creates a
            // new internal invoice.
            wordPressInvoice.ModifiedBy = modifiedBy;
            wordPressInvoice.ModifiedOn = invoiceBase.ModifiedOn;
            wordPressInvoice.Timestamp = _datetime.UtcNow;
            return wordPressInvoice;
        }

        /// <summary>
        /// Builds or updates an internal invoice from its WordPress copy. A new target is an
        /// Invoice when the WordPress type is Invoice, and an Estimate for any other type.
        /// </summary>
        public InvoiceBase ConvertWordPressInvoiceToJalneLixInvoice(WordPressInvoice wordPressInvoice,
            InvoiceBase invoiceBase = null) {
            if (wordPressInvoice == null) {
                throw new ApplicationException(nameof(InvoiceBase) + " can not be null.");
            }

            var createdBy = _wordPressUserPairService.GetJalneLixUserId(wordPressInvoice.CreatedBy);
            var modifiedBy = _wordPressUserPairService.GetJalneLixUserId(wordPressInvoice.ModifiedBy);
            // A user that maps to Guid.Empty counts as unmapped. The check runs before the target
            // is created or changed.
            if (createdBy == Guid.Empty || modifiedBy == Guid.Empty) {
                var message =
                    "User can not be null or whitespace.";
                logger.LogError("Can not convert to {WordPressInvoice}.{DebugString} Error {Message}.",                    
                    nameof(InvoiceBase),GetDebugString(wordPressInvoice),message);                
                throw new ApplicationException(message);
            }
            
            
            // Only a newly created invoice gets the owner, creator and CreatedOn set here. An
            // existing invoice keeps its own values for these fields.
            if (invoiceBase == null) {
                if (wordPressInvoice.Type == WordPressInvoiceType.Invoice) {
                    invoiceBase = new Invoice();
                }
                else {
                    invoiceBase = new Estimate();
                }

                invoiceBase.OwnerId = createdBy;
                invoiceBase.CreatedOn = wordPressInvoice.Timestamp;
                invoiceBase.CreatedBy = createdBy;
                invoiceBase.BillingAddress = new PostAddress();
                invoiceBase.ShippingAddress = new PostAddress();
            }

            invoiceBase.InvoiceNumber = wordPressInvoice.InvoiceNumber;
            invoiceBase.PurchaseOrderNumber = wordPressInvoice.PurchaseOrderNumber;
            invoiceBase.Prefix = wordPressInvoice.Prefix;
            invoiceBase.FirstName = wordPressInvoice.FirstName;
            invoiceBase.MiddleName = wordPressInvoice.MiddleName;
            invoiceBase.LastName = wordPressInvoice.LastName;
            invoiceBase.CompanyName = wordPressInvoice.CompanyName;
            invoiceBase.Date = wordPressInvoice.Date;
            invoiceBase.DueDate = wordPressInvoice.DueDate;
            invoiceBase.SubTotal = wordPressInvoice.SubTotal;
            invoiceBase.Shipping = wordPressInvoice.Shipping;
            invoiceBase.Total = wordPressInvoice.Total;
            invoiceBase.Balance = wordPressInvoice.Balance;
            invoiceBase.PreviousBalance = wordPressInvoice.PreviousBalance;
            invoiceBase.EmailAddress = wordPressInvoice.EmailAddress;
            invoiceBase.Website = wordPressInvoice.Website;
            invoiceBase.DeliveryStartTime = wordPressInvoice.DeliveryStartTime;
            invoiceBase.DeliveryEndTime = wordPressInvoice.DeliveryEndTime;
            invoiceBase.Comment = wordPressInvoice.Comment;
            invoiceBase.Tax = wordPressInvoice.TaxAmount;
            // The status is looked up by name in the cached list. When no name matches, Status
            // becomes null.
            invoiceBase.Status =
                InvoiceStates.FirstOrDefault(e => e.Name.EqualsInvariant(wordPressInvoice.InvoiceStatus));
            // The tax list is replaced only when no existing tax has the shop rate, so an exact
            // match keeps the current taxes. If no tax has that rate, the new entry holds a null
            // Tax, which a later update of that invoice reads again (a null Tax matches no rate).
            if (!invoiceBase.Taxes.Any(e => e.Tax?.Rate == wordPressInvoice.TaxRate)) {
                invoiceBase.Taxes = new List<InvoiceTax>();
                var tax = Taxes.FirstOrDefault(e => e.Rate == wordPressInvoice.TaxRate);
                var invoiceTax = new InvoiceTax {
                    Tax = tax
                };
                invoiceBase.Taxes.Add(invoiceTax);
            }

            // An existing item is reused when both its name and unit price match, and only its
            // quantity is updated. Each match is removed from the old list so it can't be matched
            // twice. For example, old [A at 10, A at 10] and incoming [A at 10 qty 3, A at 10 qty
            // 5] reuse both items, with quantities 3 and 5. Old items left unmatched are dropped.
            var originalInvoiceItems = invoiceBase.Items;
            invoiceBase.Items = new List<InvoiceItem>();
            foreach (var wordPressInvoiceItem in wordPressInvoice.Items) {
                var invoiceItem = originalInvoiceItems.FirstOrDefault(e =>
                    e.Name == wordPressInvoiceItem.Name && e.UnitPrice == wordPressInvoiceItem.UnitPrice);
                if (invoiceItem == null) {
                    invoiceItem = new InvoiceItem {
                        Description = wordPressInvoiceItem.Description,
                        Name = wordPressInvoiceItem.Name,
                        UnitPrice = wordPressInvoiceItem.UnitPrice,
                        Quantity = wordPressInvoiceItem.Quantity
                    };
                    invoiceBase.Items.Add(invoiceItem);
                }
                else {
                    invoiceItem.Quantity = wordPressInvoiceItem.Quantity;
                    invoiceBase.Items.Add(invoiceItem);
                    originalInvoiceItems.Remove(invoiceItem);
                }
            }

            // A positive rate keeps the current discount if it is already a value discount with
            // that same value. Otherwise a new value discount with an empty name replaces it.
            if (wordPressInvoice.DiscountRate > 0) {
                if (invoiceBase.Discount == null || invoiceBase.Discount.Type != InvoiceDiscountType.Value ||
                    invoiceBase.Discount.Value != wordPressInvoice.DiscountRate) {
                    invoiceBase.Discount = new InvoiceDiscount {
                        Type = InvoiceDiscountType.Value,
                        Name = "",
                        Value = wordPressInvoice.DiscountRate
                    };
                }
            }
            else {
                // A zero or negative rate switches to the discount marked default, if there is
                // one. SingleOrDefault throws InvalidOperationException when more than one
                // discount is marked default.
                var discount = Discounts.SingleOrDefault(e => e.IsDefault);
                if (discount != null) {
                    invoiceBase.Discount = discount;
                }
            }

            // Currency is replaced on every call and is null when no code matches. DisplayCurrency
            // is only filled when it is empty, so an existing display currency is kept.
            invoiceBase.Currency = Currencies.FirstOrDefault(e => e.Code.EqualsInvariant(wordPressInvoice.Currency));
            if (invoiceBase.DisplayCurrency == null) {
                invoiceBase.DisplayCurrency = invoiceBase.Currency;
            }

            // A term is only assigned when the invoice has none, and then only the single default
            // term. SingleOrDefault throws when more than one term is marked default.
            if (invoiceBase.Term == null) {
                var term = Terms.SingleOrDefault(e => e.IsDefault);
                if (term != null) {
                    invoiceBase.Term = term;
                }
            }

            // Both addresses are rebuilt from the flat fields on each call, replacing the empty
            // addresses a new invoice got above.
            invoiceBase.BillingAddress = WordPressSyncUtils.ToJalneLixPostAddress(
                wordPressInvoice.BillingAddressStreet1, 
                wordPressInvoice.BillingAddressStreet2,
                wordPressInvoice.BillingAddressStreet3,
                wordPressInvoice.BillingAddressStreet4, 
                wordPressInvoice.BillingAddressCity,
                wordPressInvoice.BillingAddressRegion, 
                wordPressInvoice.BillingAddressZip, 
                wordPressInvoice.BillingAddressCountry);
            
            invoiceBase.ShippingAddress = WordPressSyncUtils.ToJalneLixPostAddress(
                wordPressInvoice.ShippingAddressStreet1,
                wordPressInvoice.ShippingAddressStreet2, 
                wordPressInvoice.ShippingAddressStreet3,
                wordPressInvoice.ShippingAddressStreet4, 
                wordPressInvoice.ShippingAddressCity,
                wordPressInvoice.ShippingAddressRegion, 
                wordPressInvoice.ShippingAddressZip, 
                wordPressInvoice.ShippingAddressCountry);
            
            // Payments are replaced, and each converter call receives the invoice being built. A
            // null payment throws after the other fields have already been updated.
            invoiceBase.Payments = new List<InvoicePayment>();
            if (wordPressInvoice.Payments != null) {
                foreach (var wordPressInvoicePayment in wordPressInvoice.Payments) {
                    var jalneLixPayment = _wordPressInvoicePaymentConverter.ConvertWordPressToJalneLix(
                        wordPressInvoicePayment, invoiceBase);                   
                    if (jalneLixPayment == null) {
                        var message = nameof(WordPressInvoicePayment) + " of "
                                      + wordPressInvoice.InvoiceNumber + " is null and can not be converted.";
                        logger.LogError("{Message}",
                            message);   
                            throw new ApplicationException(message);
                    }

                    invoiceBase.Payments.Add(jalneLixPayment);
                }
            }

            invoiceBase.ModifiedBy = modifiedBy;
            // Unlike the other direction, ModifiedOn here is the current UTC time and not a value
            // copied from WordPress.
            invoiceBase.ModifiedOn = _datetime.UtcNow;
            invoiceBase.IsRemoved = wordPressInvoice.Status == WordPressStatus.Trash;
            return invoiceBase;
        }

        /// <summary>
        /// Runs the base setup, then drops every lookup cache so the next property read reloads it
        /// from its service.
        /// </summary>
        public override void Initialize(SyncConfig syncConfig) {
            base.Initialize(syncConfig);
            _taxes = null;
            _invoiceStates = null;
            _currencies = null;
            _terms = null;
            _discounts = null;
        }

        /// <summary>
        /// Passes the work straight to the WordPress-to-internal conversion. syncConfig is not used
        /// here.
        /// </summary>
        public override InvoiceBase ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressInvoice externalEntity,
            InvoiceBase jalneLixEntity = null) {
            var resultInvoiceBase =
                ConvertWordPressInvoiceToJalneLixInvoice(externalEntity, jalneLixEntity);
           return resultInvoiceBase;
        }

        /// <summary>
        /// Passes the work straight to the internal-to-WordPress conversion. syncConfig is not used
        /// here.
        /// </summary>
        public override WordPressInvoice ConvertJalneLixToExternal(SyncConfig syncConfig, InvoiceBase jalneLixEntity,
            WordPressInvoice externalEntity = null) {
            var resultWordPressInvoice =
                ConvertInvoiceToWordPressInvoice(jalneLixEntity, externalEntity);
          return resultWordPressInvoice;  
        }
    }
}
