// Module's Task entity and System.Threading.Tasks.Task are both imported by these files; the sync
// code means the latter wherever it names a plain Task.
global using Task = System.Threading.Tasks.Task;
