namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The customer, order and payer of an order, for its e-mail.</summary>
    public class GetSCInfo
    {
        public CustomerInfo GetCustomerInfo(int customerId)
        {
            return new RegistrationController().GetCustomerByID(customerId);
        }

        /// <summary>The order, with the given total and sub-total.</summary>
        public StoreOrdersInfo GetOrderInfo(int orderId, decimal total, decimal subTotal)
        {
            var order = new ProductsController().GetStoreOrders(orderId);
            order.Total = total;
            order.SubTotal = subTotal;
            return order;
        }

        /// <summary>The payer of the payment, or null.</summary>
        public BillingAccountInfo GetAccountInfo(int payHistId)
        {
            return Data.Fill<BillingAccountInfo>("SELECT NameOnCard AS NameOnAccount, Address AS CardHolderAddress, City AS CardHolderCity, " +
                "State AS CardHolderState, Zip AS CardHolderZip, Country AS CardHolderCountry FROM PaymentHistory WHERE PayHistID = @p0", payHistId);
        }
    }
}
