// Stand-in for the Soomla store plug-in: the code only names its namespaces Soomla and Soomla.Store.
namespace Soomla {
}

namespace Soomla.Store {
}
