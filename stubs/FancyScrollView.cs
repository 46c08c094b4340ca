// Stand-in for the FancyScrollView package, which no registry serves: the scripts import its
// namespace but call nothing of it.
namespace FancyScrollView { }
