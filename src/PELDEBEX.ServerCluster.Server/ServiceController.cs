using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// api/Service/{service}/{method}: the object-graph services (BaseService, made to be reached from another process)
    /// for the desktop client's calls that no REST controller offers. The service is named by its interface (simple or
    /// full name), the body holds the method's arguments as a JSON array (optional trailing ones may be left out), and the answer is the method's result as
    /// JSON. The call is signed in and carries the caller's context headers as every REST call does.
    /// </summary>
    [Route("api/Service")]
    public class ServiceController : ControllerBase
    {
        /// <summary>The interfaces a service name stands for, looked up once per name (full-name match first).</summary>
        private static readonly ConcurrentDictionary<string, Type[]> Interfaces = new ConcurrentDictionary<string, Type[]>();

        private readonly IServiceProvider _services;

        public ServiceController(IServiceProvider services)
        {
            _services = services;
        }

        [HttpPost("{service}/{method}")]
        public IActionResult Invoke(string service, string method, [FromBody] JArray arguments)
        {
            arguments = arguments ?? new JArray();
            var (type, target) = Interfaces.GetOrAdd(service, name => AppDomain.CurrentDomain.GetAssemblies()
                    .Where(assembly => assembly.GetName().Name.StartsWith("PELDEBEX.", StringComparison.Ordinal))
                    .SelectMany(assembly => assembly.GetExportedTypes())
                    .Where(candidate => candidate.IsInterface && (candidate.FullName == name || candidate.Name == name))
                    .OrderBy(candidate => candidate.FullName == name ? 0 : 1).ToArray())
                .Select(candidate => (candidate, _services.GetService(candidate)))
                .FirstOrDefault(found => found.Item2 != null);
            if (target == null)
            {
                throw new InvalidOperationException($"No service {service} in the object graph.");
            }

            var serializer = JsonSerializer.CreateDefault();
            foreach (var candidate in new[] { type }.Concat(type.GetInterfaces()).SelectMany(face => face.GetMethods())
                .Where(candidate => candidate.Name == method && candidate.GetParameters().Length >= arguments.Count
                    && candidate.GetParameters().Skip(arguments.Count).All(parameter => parameter.IsOptional)))
            {
                object[] values;
                try
                {
                    values = candidate.GetParameters().Select((parameter, i) =>
                        i < arguments.Count ? arguments[i].ToObject(ArgumentType(arguments[i], parameter.ParameterType), serializer) : parameter.DefaultValue).ToArray();
                }
                catch (Exception e) when (e is JsonException || e is ArgumentException || e is FormatException)
                {
                    continue;
                }

                try
                {
                    var result = candidate.Invoke(target, values);
                    if (result is System.Threading.Tasks.Task task)
                    {
                        // An asynchronous method answers once it has finished, with its task's result.
                        task.GetAwaiter().GetResult();
                        result = candidate.ReturnType.IsGenericType ? candidate.ReturnType.GetProperty("Result").GetValue(task) : null;
                    }
                    return candidate.ReturnType == typeof(void) || result == null && candidate.ReturnType == typeof(System.Threading.Tasks.Task)
                        ? (IActionResult)Ok() : new JsonResult(result);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }
            throw new MissingMethodException(service, method);
        }

        /// <summary>The class an argument names ("$type") where it is one of the parameter's (an Outlook account for an account), else the parameter's.</summary>
        private static Type ArgumentType(JToken argument, Type parameterType) =>
            argument is JObject value && value.Value<string>("$type") is string name && Type.GetType(name) is Type type && parameterType.IsAssignableFrom(type) ? type : parameterType;
    }
}
