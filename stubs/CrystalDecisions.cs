// Stand-in for Crystal Reports: the program's using lines name these namespaces; no type of theirs is called.
namespace CrystalDecisions.CrystalReports.Engine { }
namespace CrystalDecisions.Shared { }
namespace CrystalDecisions.Windows.Forms { }
