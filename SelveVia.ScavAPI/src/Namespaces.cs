// Namespaces that the API's files name in using lines only.
namespace SelveVia.ScavAPI.Exceptions.Common {}
namespace SelveVia.ScavAPI.Configuration {}
namespace SelveVia.ScavAPI.Registration {}
namespace SelveVia.ScavAPI.Data.ExceptionHandling {}
