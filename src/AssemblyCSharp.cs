// MonoDevelop's default namespace: five files import it and use nothing from it.
namespace AssemblyCSharp { }
