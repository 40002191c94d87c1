/*
 * Declares a flag component in the Input context, and Unique allows at most one entity to hold it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Unique, Input]
public class PressedComponent : IComponent { }
