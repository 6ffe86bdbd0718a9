// Part of the MetroFramework stand-in: the library's namespaces that the program imports and
// uses nothing from. An empty namespace reaches no other assembly, so the program compiles
// this file itself.
namespace MetroFramework.Components { }

namespace MetroFramework.Drawing { }
