namespace FdtFrame { class Zz { void M() { int x = "a"; clsTkDispatcher q; } } }
