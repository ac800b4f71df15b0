// Stand-in for the SuperScrollView asset: src/ names it only in `using` lines.
namespace SuperScrollView { }
