// Stand-in for the FontCombo control library: the program's using line names this namespace; no type of it is called.
namespace FontCombo { }
