// Stand-in for the FontCombo control library: the first commit's using line names this namespace; no type of it is called.
namespace FontCombo { }
