// The start: connects to the application server (here its stand-in, stubs/Server), logs in and works
// with customers through the client's own classes.
// Usage: Example host:port user password
using System;
using Client.ObjectProviders;
using Client.Services;
using Common.Model;
using Common.Model.Filter;
using CR_ClientManagerService;
using VisualApplicationFramework.Controls.Virtualization;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Exit codes: 2 for too few arguments, 1 when connecting or login fails, 0 after the whole
        /// run.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Usage: Example host:port user password");
                return 2;
            }
            // The arguments are reordered here: user and password come first, host:port third.
            var client = new ClientManagerService(args[1], args[2], args[0], 1);
            // Result blocks until connecting ends; a refused connection stops before any login.
            if (!client.Connect().Result)
            {
                Console.WriteLine($"Cannot connect to {args[0]} as {args[1]}");
                return 1;
            }
            // The login answer is kept because its token ID is needed to log out.
            var login = client.Login();
            if (!login.Result)
            {
                Console.WriteLine($"Login of {args[1]} refused");
                return 1;
            }
            // Handlers are attached only after login succeeds, so nothing here reports events
            // raised earlier.
            client.OnTokenChanged += (sender, token) => Console.WriteLine($"New token: {token?.Token}");
            client.OnDisconnect += (sender, e) => Console.WriteLine("Disconnected");
            client.InitCallback();

            var service = new Service(client);
            var filter = new CustomersFilter();
            service.AddOrUpdateCustomer(new CustomerModel { Customer = "Rossi Mario", City = "Milano" });
            // The returned model is kept so this same customer can be deleted later.
            var bianchi = service.AddOrUpdateCustomer(new CustomerModel { Customer = "Bianchi Anna", City = "Torino" });

            // The lambda returns the same filter object each time, so the provider and the later
            // count share it.
            var customers = new NewVirtualCollection<CustomerModel>(new CustomersProvider(service, () => filter), 20);
            customers.RefreshAll();
            for (int i = 0; i < customers.Count; i++)
                Console.WriteLine($"Customer {customers[i].ID}: {customers[i].Customer}, {customers[i].City}");

            service.DeleteCustomers(new[] { bianchi });
            // The count reuses that filter, so it covers the same selection as the listing.
            Console.WriteLine($"Customers after deleting {bianchi.Customer}: {service.GetCustomersCount(filter).Count}");
            Console.WriteLine(client.Logout(login.Token.ID) ? "Logged out" : "Logout failed");
            return 0;
        }
    }
}
