// Namespaces that the program names only in using lines.
namespace SupHandBook.Interface { }
namespace SupHandBook.Interface.Wizard { }
namespace SupHandBook.Dataset { }
namespace SupHandBook.BusinessLogic { }
namespace GradienceUpdateCheck { }
namespace LorvirelUpdateCheck { }
namespace TXTextControl.Tools { }
