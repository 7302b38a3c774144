namespace Axznykt 
{
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// Event Multicast class for events defined in imported Activex classes.
[ClassInterface(ClassInterfaceType.None)]

public class Axznykt_EventMulticaster: znykt.__znykt_ {

/// <summary>
/// Reference to the hosting wrapper control, and the only state this class holds.
/// </summary>
private Axznykt_ parent;

public Axznykt_EventMulticaster(Axznykt_ parent) {

	this.parent = parent;
	}
}
}
