// Namespaces that files of the app import and whose own types are not in this code.
namespace dalrabex.Attributes { }
namespace dalrabex.Repositories { }
namespace dalrabex.Cache { }
namespace dalrabex.Annotations { }
namespace dalrabex.Converter { }
namespace dalrabex.Resource { }
namespace dalrabex.Models.Sige.Request { }
namespace dalrabex.Models.Sige.Response { }
