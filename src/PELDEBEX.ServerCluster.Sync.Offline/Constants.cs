/*
 * Holds process-wide values for the offline sync: a relative path to a schedule file and two fixed
 * sets of table names. Each set is built once, when the class is first initialized. As HashSets,
 * they answer membership checks and keep no insertion order.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public static class Constants
    {
        /// <summary>
        /// Relative path with no base directory, so where it points depends on what the caller
        /// combines it with.
        /// </summary>
        public static readonly string ScheduleFile = "Offline/Schedule.json";

        /// <summary>
        /// Uses the default string comparer, so matching is exact and case-sensitive:
        /// "Catalog_Extensions" would not match. Readonly fixes only the reference, so an Add or
        /// Remove on this shared set is seen by every caller.
        /// </summary>
        public static readonly HashSet<string> ExtensionTables = new HashSet<string> { 
            "orderbook_header_extensions", "catalog_extensions", "channel_extensions", "order_extensions", "outlet_extensions" 
        };

        /// <summary>
        /// The section comments inside the initializer only group names for readers. The set keeps
        /// no category, so code can ask only whether a name is present. Matching is case-sensitive,
        /// which matters for mixed-case entries such as "orderbook_12AM_style_temp". A name listed
        /// twice is dropped silently rather than raising an error.
        /// </summary>
        public static readonly HashSet<string> NewSchemaTables = new HashSet<string>
        {
            // Static
            "address", "color", "country", "currency", "marketing_source", "pack_code", "payment_status", "payment_type", "size", 
            "transaction_type", "group", "size_set", "size_set_details", "outlet_agent", "catalog_product_sized", "catalog", 
            "catalog_images", "catalog_sizes", "catalog_matrix", "catalog_style", "group_product", "group_month", "group_color", 
            "group_size", "group_ean", "group_matrix", "inventory_images", "channel", "channel_attribute", "channel_sizes", 
            "channel_employee", "channel_images", "channel_size_details", "channel_size_group", "employee_role", "employee_role_detail", "inventory_header", 
            "inventory_style", "shipment_header", "shipment_style", "outlet", 
            // Behaviour
            "credit_authorization", "credit_scoring", "order_style", "orderbook_complete", "orderbook_style_confirmed", 
            "orderbook_style_details", "orderbook_style_original", "orderbook_style_temp", "orderbook_12AM_style_temp", 
            "orderbook_6AM_style_temp",
            // Time Dependent
            "account", "channel_payment_type", "courier_status", "delivery_area", "delivery_dates", "document_view", "document_view_style",
            "employee", "employee_user", "employee_user_mac", "orderbook_confirmed", "orderbook_distributed", "orderbook_splits",
            "orderbook_temp", "outlet_account", "outlet_document", "outlet_payment", "payment", "sales_target", 
            "channel_open_close", "language",
            // Summary
            "catalog_availability", "catalog_delivery_constraints", "handling_unit", 
            // Transactional (EOD)
            "orderbook_audit_journal_amt", "inventory_line", "payment_detail", "posting_header", "posting_staging", 
            "shipment_presentation", "orderbook_allocated_new", "orderbook_audit_journal", "orderbook_audit_journal_alloc", 
            "orderbook_audit_journal_all", "orderbook_audit_journal_ca", "orderbook_audit_journal_ca_all", 
            "orderbook_audit_journal_x", "eod_snapshot", "maintenance_add_exceptions", "maintenance_products", 
            "maintenance_products_exceptions", "maintenance_sizes_header_exceptions", 
            // Transactional (Intra-day)
            "orderbook_order_association", "shipment_line", "inventory_images_delta_view", "inventory_images_view",
        };
    }
}
