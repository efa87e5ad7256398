/*
 * Composes expression trees rather than compiled delegates, so the result stays a lambda that a
 * LINQ provider can read. And and Or rewrite the right operand onto the left one's parameter to
 * form a single lambda. Not wraps the body and keeps the parameter.
 */
using System;
using System.Linq.Expressions;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Builds query predicates piece by piece: True/False to start from, And/Or to join, Not to negate. The
    /// joined predicate uses one parameter, so LINQ providers (NHibernate) can translate it.
    /// </summary>
    public static class PredicateBuilder
    {
        /// <summary>
        /// True is the neutral start for a chain of And, and False for a chain of Or. For example,
        /// True().And(p) behaves as p, and False().Or(p) behaves as p.
        /// </summary>
        public static Expression<Func<T, bool>> True<T>() => item => true;

        public static Expression<Func<T, bool>> False<T>() => item => false;

        public static Expression<Func<T, bool>> Create<T>(Expression<Func<T, bool>> predicate) => predicate;

        public static Expression<Func<T, bool>> Not<T>(this Expression<Func<T, bool>> predicate)
        {
            return Expression.Lambda<Func<T, bool>>(Expression.Not(predicate.Body), predicate.Parameters);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            // OrElse and AndAlso short-circuit, so the right side is evaluated only when the left
            // side does not decide.
            return Join(left, right, Expression.OrElse);
        }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Join(left, right, Expression.AndAlso);
        }

        private static Expression<Func<T, bool>> Join<T>(Expression<Func<T, bool>> left, Expression<Func<T, bool>> right, Func<Expression, Expression, BinaryExpression> join)
        {
            var parameter = left.Parameters[0];
            // Without this rewrite, the joined body would refer to a parameter the new lambda does
            // not declare, and compiling or translating it would fail.
            var rightBody = new ParameterReplacer(right.Parameters[0], parameter).Visit(right.Body);
            return Expression.Lambda<Func<T, bool>>(join(left.Body, rightBody), parameter);
        }

        private class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression _from;
            private readonly ParameterExpression _to;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                _from = from;
                _to = to;
            }

            /// <summary>
            /// Parameters are matched by reference, not by name, so only the right lambda's own
            /// parameter is swapped.
            /// </summary>
            protected override Expression VisitParameter(ParameterExpression node) => node == _from ? _to : node;
        }
    }
}
